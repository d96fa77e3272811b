/*
 * Exercises the card workflow: fetching card info, committing cards to MainForm and reopening it
 * to see them reloaded from devices.xml, mapping each FtpTransfer failure to its ConnectionStatus,
 * parsing a saved device file, submitting DeviceSetupForm, and removing a card through its
 * confirmation dialog. Card builds every device these tests and LicenceTests use. Modal dialogs
 * are answered by a WinForms timer armed before the click that opens them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Runs against the stand-in cards of stubs/cards: FTP on 127.0.0.1:2121 and SFTP on 2222.
    /// </summary>
    [Collection("AppData")]
    public class DeviceTests
    {
        /// <summary>
        /// The password is ASCII-encoded and protected with ProtectionEntropy under CurrentUser
        /// scope, so only the same Windows user can unprotect it; the user name is always "card".
        /// </summary>
        internal static RenvofenDevice Card(string address, int port, AppConstants.AccessProtocol protocol, string password = "card")
        {
            return new RenvofenDevice(address, port, "card", null)
            {
                Protocol = protocol,
                UserPassword = ProtectedData.Protect(Encoding.ASCII.GetBytes(password), AppConstants.ProtectionEntropy, DataProtectionScope.CurrentUser)
            };
        }

        [Fact]
        public void CardsAddedOverFtpAndSftpAreListedAndComeBack()
        {
            // Removing the saved list first makes the run start with no committed cards.
            File.Delete(AppConstants.AppDataDirectory + "devices.xml");
            var ftpCard = Card("127.0.0.1", 2121, AppConstants.AccessProtocol.ProtocolFTP);
            var sftpCard = Card("localhost", 2222, AppConstants.AccessProtocol.ProtocolSFTP);
            using (var form = new MainForm())
            {
                Assert.True(MainForm.FetchDeviceInfo(ftpCard));
                Assert.True(MainForm.FetchDeviceInfo(sftpCard));
                Assert.Equal("00:C0:B7:12:34:56", ftpCard.QueryData.mac_address);
                Assert.Equal("00:C0:B7:65:43:21", sftpCard.QueryData.mac_address);
                Assert.Equal(AppConstants.DeviceCommitError.Success, form.CommitDevice(ftpCard));
                Assert.Equal(AppConstants.DeviceCommitError.Success, form.CommitDevice(sftpCard));
                Assert.Equal(AppConstants.DeviceCommitError.DuplicateDevice, form.CommitDevice(ftpCard));
            }
            // A newly built MainForm and a direct read of devices.xml must each find exactly two
            // cards, so the refused duplicate added nothing.
            using (var restarted = new MainForm())
            {
                Assert.Equal(2, FindList(restarted).Items.Count);
            }
            Assert.Equal(2, RenvofenSerializer.LoadListFromFile(AppConstants.AppDataDirectory + "devices.xml").Count);
        }

        /// <summary>
        /// Searches only the form's direct children and returns the first DeviceListView, or null
        /// when there is none.
        /// </summary>
        private static ListView FindList(Form form)
        {
            foreach (Control control in form.Controls)
            {
                if (control is DeviceListView list)
                {
                    return list;
                }
            }
            return null;
        }

        /// <summary>
        /// Rows in order: a wrong password over FTP and over SFTP, a file the FTP card does not
        /// hold, port 2999 where nothing is expected to listen, and an empty address.
        /// </summary>
        [Theory]
        [InlineData("127.0.0.1", 2121, AppConstants.AccessProtocol.ProtocolFTP, "wrong", "renvofen_info.xml", AppConstants.ConnectionStatus.IncorrectCredentials)]
        [InlineData("127.0.0.1", 2222, AppConstants.AccessProtocol.ProtocolSFTP, "wrong", "renvofen_info.xml", AppConstants.ConnectionStatus.IncorrectCredentials)]
        [InlineData("127.0.0.1", 2121, AppConstants.AccessProtocol.ProtocolFTP, "card", "missing.xml", AppConstants.ConnectionStatus.FileNotFound)]
        [InlineData("127.0.0.1", 2999, AppConstants.AccessProtocol.ProtocolFTP, "card", "renvofen_info.xml", AppConstants.ConnectionStatus.CouldNotConnect)]
        [InlineData("", 2121, AppConstants.AccessProtocol.ProtocolFTP, "card", "renvofen_info.xml", AppConstants.ConnectionStatus.InvalidHost)]
        public void EachTransferFailureHasItsStatus(string address, int port, AppConstants.AccessProtocol protocol, string password, string file, AppConstants.ConnectionStatus expected)
        {
            byte[] data = null;
            Assert.Equal(expected, FtpTransfer.DownloadBytes(Card(address, port, protocol, password), file, ref data));
        }

        [Fact]
        public void DeviceFileRestoresTheGoodLines()
        {
            Directory.CreateDirectory(AppConstants.AppDataDirectory);
            // A comment line, an FTP card, a line whose host is not a valid name, and an SFTP
            // card; the parse must be partial and keep the two good cards in file order.
            File.WriteAllLines(Assets.ResourceKeys.BV(), new[]
            {
                "# saved cards",
                "127.0.0.1,FTP,2121,card,card",
                "not a host!,FTP,21,card,card",
                "localhost,SFTP,2222,card,card"
            });
            var devices = new List<RenvofenDevice>();
            Assert.Equal(AppConstants.DeviceFileStatus.DeviceFileParsePartial, DeviceFileReader.ParseDeviceFile(devices, true));
            Assert.Equal(new[] { "127.0.0.1", "localhost" }, devices.ConvertAll(d => d.Address));
            Assert.Equal(AppConstants.AccessProtocol.ProtocolSFTP, devices[1].Protocol);
            // Fetching info from the restored SFTP card shows its fields were read well enough to
            // log in.
            Assert.True(MainForm.FetchDeviceInfo(devices[1]));
        }

        /// <summary>
        /// An empty password and one with a non-ASCII letter; each must leave the device list
        /// empty, with Text105 shown for the empty one and Text034 otherwise.
        /// </summary>
        [Theory]
        [InlineData("127.0.0.1", "2121", "")]
        [InlineData("127.0.0.1", "2121", "wröng")]
        public void SetupFormAddsNothingForABadCard(string address, string port, string password)
        {
            File.Delete(AppConstants.AppDataDirectory + "devices.xml");
            using (var form = new MainForm())
            using (var setup = new DeviceSetupForm())
            {
                setup.Owner = form;
                setup.Show();
                setup.Controls.Find(Assets.ResourceKeys.aO(), true)[0].Text = address;
                setup.Controls.Find(Assets.ResourceKeys.aQ(), true)[0].Text = port;
                setup.Controls.Find(Assets.ResourceKeys.aC(), true)[0].Text = "card";
                setup.Controls.Find(Assets.ResourceKeys.ac(), true)[0].Text = password;
                ((RadioButton)setup.Controls.Find(Assets.ResourceKeys.aG(), true)[0]).Checked = true;
                // The port is typed again after the radio button is checked, so the box holds the
                // value under test when the button is clicked.
                setup.Controls.Find(Assets.ResourceKeys.aQ(), true)[0].Text = port;
                ((Button)setup.Controls.Find(Assets.ResourceKeys.aE(), true)[0]).PerformClick();
                string message = setup.Controls.Find(Assets.ResourceKeys.aM(), true)[0].Text;
                Assert.Equal(password == "" ? Strings.Text105() : Strings.Text034(), message);
                Assert.Empty(FindList(form).Items);
                if (password != "")
                {
                    // This decodes as UTF-8, unlike Card's ASCII, so "wröng" matches only if its
                    // non-ASCII letter survived.
                    Assert.Equal(password, Encoding.UTF8.GetString(ProtectedData.Unprotect(setup.Device.UserPassword, AppConstants.ProtectionEntropy, DataProtectionScope.CurrentUser)));
                }
            }
        }

        [Fact]
        public void RemovingACardAsksFirst()
        {
            File.Delete(AppConstants.AppDataDirectory + "devices.xml");
            var card = Card("127.0.0.1", 2121, AppConstants.AccessProtocol.ProtocolFTP);
            Assert.True(MainForm.FetchDeviceInfo(card));
            using (var form = new MainForm())
            {
                form.CommitDevice(card);
                // Button.PerformClick raises Click only when the button can be selected, so the
                // form is shown first.
                form.Show();
                var remove = form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == Strings.Text012());
                FindList(form).Items[0].Selected = true;
                // The confirmation dialog is modal, so PerformClick returns only after the timer,
                // ticking inside the dialog's message loop, sets its result; answered No, the card
                // stays.
                Answer(DialogResult.No);
                remove.PerformClick();
                Assert.Single(FindList(form).Items);
                FindList(form).Items[0].Selected = true;
                Answer(DialogResult.Yes);
                remove.PerformClick();
                Assert.Empty(FindList(form).Items);
            }
        }

        /// <summary>
        /// Answers the confirmation dialog that the next click opens.
        /// </summary>
        private static void Answer(DialogResult result)
        {
            // Ticks every 200 ms on the UI thread; ticks before a ConfirmDialog is open do
            // nothing, and the first that finds one stops the timer and sets DialogResult, which
            // closes a modal dialog.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (x, e) =>
            {
                var dialog = Application.OpenForms.OfType<ConfirmDialog>().FirstOrDefault();
                if (dialog != null)
                {
                    timer.Dispose();
                    dialog.DialogResult = result;
                }
            };
            timer.Start();
        }
    }
}
