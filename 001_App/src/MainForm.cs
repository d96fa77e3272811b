/*
 * The main window. It holds the list of cards, saved to the application data folder whenever it
 * changes and loaded again at start, and opens each of the program's other windows. The scan view
 * is the card list; the checklist view shows the hardening checklist's checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The information file every card serves at the root of its FTP or SFTP folder.
        /// </summary>
        private const string InfoFileName = "renvofen_info.xml";

        private static readonly string DeviceListPath = AppConstants.AppDataDirectory + "devices.xml";

        private readonly List<RenvofenDevice> devices = new List<RenvofenDevice>();

        private readonly HardeningChecklist messages = new HardeningChecklist();

        private readonly FirmwareInspector inspector = new FirmwareInspector();

        private readonly ActivityLogger statusLogger;

        private readonly LicenseActivator licenseActivator;

        private readonly DeviceListView deviceListView = new DeviceListView();

        private readonly ListView checklistView = new ListView();

        private readonly ListBox statusList = new ListBox();

        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel();

        /// <summary>
        /// The summary window last opened over this one.
        /// </summary>
        public Form Selection { get; set; }

        public MainForm()
        {
            messages.PopulateChecks();
            statusLogger = new ActivityLogger(statusList);
            licenseActivator = new LicenseActivator(statusLogger, inspector);
            Text = Strings.Text003();
            ClientSize = new Size(900, 560);
            StartPosition = FormStartPosition.CenterScreen;

            AddButton(Strings.Text004(), (x, e) => ShowOwnedDialog(new DeviceSetupForm(true)));
            AddButton(Strings.Text012(), (x, e) => RemoveSelectedDevices());
            AddButton(Strings.Text083(), (x, e) => UpdateFirmware());
            AddButton(Strings.Text033(), (x, e) => ShowActivation());
            AddButton(Strings.Text013(), (x, e) => ShowChecklistView());
            AddButton(Strings.Text014(), (x, e) => ShowScanView());
            AddButton(Strings.Text015(), (x, e) => ShowOwnedDialog(new AboutForm()));
            buttonPanel.Dock = DockStyle.Top;
            buttonPanel.Height = 44;

            deviceListView.Dock = DockStyle.Fill;
            deviceListView.View = View.Details;
            deviceListView.FullRowSelect = true;
            foreach (string column in new[] { Strings.Text017(), Strings.Text019(), Strings.Text020(), Strings.Text021(), Strings.Text022(), Strings.Text023(), Strings.Text024() })
            {
                deviceListView.Columns.Add(column, 120);
            }
            ApplyRowHeight(deviceListView, 28);

            checklistView.Dock = DockStyle.Fill;
            checklistView.View = View.Details;
            checklistView.Columns.Add(Strings.Text025(), 110);
            checklistView.Columns.Add(Strings.Text026(), 740);
            foreach (HardeningCheck check in messages.Checks())
            {
                checklistView.Items.Add(new ListViewItem(new[] { check.Severity().ToString(), check.Description() }));
            }
            checklistView.Visible = false;

            statusList.Dock = DockStyle.Bottom;
            statusList.Height = 140;

            Controls.Add(deviceListView);
            Controls.Add(checklistView);
            Controls.Add(statusList);
            Controls.Add(buttonPanel);

            Directory.CreateDirectory(AppConstants.AppDataDirectory);
            if (File.Exists(DeviceListPath))
            {
                devices.AddRange(RenvofenSerializer.LoadListFromBytes(File.ReadAllBytes(DeviceListPath)));
            }
            if (!File.Exists(Assets.ResourceKeys.BV()))
            {
                DeviceFileReader.WriteReport(Assets.ResourceKeys.BV());
            }
            try
            {
                inspector.VerifyFirmware();
            }
            catch (Exception e) when (IsBundleFault(e))
            {
                statusLogger.Log(messages.Checks()[29], e.Message);
            }
            RefreshDeviceList();
        }

        /// <summary>
        /// The faults of a missing, tampered or undecryptable firmware bundle, which are logged
        /// rather than crashed on.
        /// </summary>
        private static bool IsBundleFault(Exception e)
        {
            return e is IOException || e is ArgumentException || e is System.Security.Cryptography.CryptographicException || e is Ionic.Zip.ZipException;
        }

        /// <summary>
        /// Opens the list's card stores, renews the licences that are about to expire and opens the
        /// activation window. A missing native licensing library was logged by the activator and
        /// stops here.
        /// </summary>
        private void ShowActivation()
        {
            try
            {
                licenseActivator.ActivateAll(devices);
                licenseActivator.SyncAll(devices);
                devices.ForEach(licenseActivator.RenewIfExpiring);
            }
            catch (DllNotFoundException)
            {
                return;
            }
            RefreshDeviceList();
            ShowOwnedDialog(new ActivationForm(devices, licenseActivator, statusLogger, messages, this));
        }

        private void AddButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, AutoSize = true, Height = 34 };
            button.Click += click;
            buttonPanel.Controls.Add(button);
        }

        private void ShowOwnedDialog(Form form)
        {
            using (form)
            {
                form.ShowDialog(this);
            }
        }

        public ActivityLogger GetStatusLogger()
        {
            return statusLogger;
        }

        public HardeningChecklist GetMessages()
        {
            return messages;
        }

        /// <summary>
        /// A ListView's rows are as tall as its small images, so a blank image list sets the height.
        /// </summary>
        public static void ApplyRowHeight(ListView listView, int height)
        {
            listView.SmallImageList = new ImageList { ImageSize = new Size(1, height) };
        }

        /// <summary>
        /// Downloads the card's information file and keeps it as the card's QueryData. False when
        /// the card can't be reached or its file can't be read.
        /// </summary>
        public static bool FetchDeviceInfo(RenvofenDevice device)
        {
            byte[] data = null;
            if (FtpTransfer.DownloadBytes(device, InfoFileName, ref data) != AppConstants.ConnectionStatus.Success || data == null)
            {
                return false;
            }
            try
            {
                device.QueryData = RenvofenSerializer.LoadInfoFromBytes(data);
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            return device.QueryData != null;
        }

        /// <summary>
        /// Adds a card whose information was fetched. A card already in the list, by address or MAC
        /// address, or one whose application doesn't match the firmware bundle's is refused.
        /// </summary>
        public AppConstants.DeviceCommitError CommitDevice(RenvofenDevice device)
        {
            if (devices.Any(d => string.Equals(d.Address, device.Address, StringComparison.OrdinalIgnoreCase) || (d.QueryData?.mac_address != null && d.QueryData.mac_address == device.QueryData?.mac_address)))
            {
                return AppConstants.DeviceCommitError.DuplicateDevice;
            }
            if (!inspector.MatchesAppName(device.QueryData?.app?.FirstOrDefault()?.name))
            {
                return AppConstants.DeviceCommitError.IncorrectPlatform;
            }
            devices.Add(device);
            RefreshDeviceList();
            return AppConstants.DeviceCommitError.Success;
        }

        /// <summary>
        /// Shows the list as it is now and saves it.
        /// </summary>
        public void RefreshDeviceList()
        {
            if (InvokeRequired)
            {
                Invoke((Action)RefreshDeviceList);
                return;
            }
            deviceListView.BeginUpdate();
            deviceListView.Items.Clear();
            foreach (RenvofenDevice device in devices)
            {
                var item = new ListViewItem(new[]
                {
                    device.Address,
                    device.Protocol == AppConstants.AccessProtocol.ProtocolFTP ? Strings.Text084() : Strings.Text116(),
                    device.Port.ToString(CultureInfo.CurrentCulture),
                    device.QueryData?.model_number,
                    device.QueryData?.mac_address,
                    device.QueryData?.app?.FirstOrDefault()?.version,
                    device.IsLicensed() ? device.LicenseExpirationDate.Value.ToString("d", CultureInfo.CurrentCulture) : Strings.Text029()
                });
                item.Tag = device;
                deviceListView.Items.Add(item);
            }
            deviceListView.EndUpdate();
            RenvofenSerializer.SaveListToFile(devices, DeviceListPath);
        }

        public void ShowScanView()
        {
            checklistView.Visible = false;
            deviceListView.Visible = true;
        }

        private void ShowChecklistView()
        {
            deviceListView.Visible = false;
            checklistView.Visible = true;
        }

        private void RemoveSelectedDevices()
        {
            if (deviceListView.SelectedItems.Count == 0)
            {
                return;
            }
            using (var confirmDialog = new ConfirmDialog(deviceListView.SelectedItems.Count))
            {
                if (confirmDialog.ShowDialog(this) != DialogResult.Yes)
                {
                    return;
                }
            }
            foreach (ListViewItem item in deviceListView.SelectedItems)
            {
                devices.Remove((RenvofenDevice)item.Tag);
            }
            RefreshDeviceList();
        }
    }
}
