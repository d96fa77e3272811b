/*
 * Runs LicenseActivator jobs and checks the lines ActivityLogger writes to a ListBox. xUnit builds
 * a new instance for each test, so every test starts with an empty log, and each test uses its own
 * MAC so per-card data folders stay apart. One test stops the licence server through a script and
 * restarts it afterwards; another repeats a run in a second AppDomain without the files whose path
 * contains "Elvavel".
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Runs the licence jobs through the native engine's stand-in, built next to the program, and
    /// the licence server's stand-in of stubs/licence-server, which refuses every request.
    /// </summary>
    [Collection("AppData")]
    public class LicenceTests
    {
        private readonly ListBox log = new ListBox();

        private readonly ActivityLogger logger;

        private readonly LicenseActivator activator;

        public LicenceTests()
        {
            logger = new ActivityLogger(log);
            activator = new LicenseActivator(logger, new FirmwareInspector());
        }

        internal static RenvofenDevice Card(string mac)
        {
            var device = DeviceTests.Card("127.0.0.1", 2121, AppConstants.AccessProtocol.ProtocolFTP);
            device.QueryData = new SecureRENVOFENSystemTool.renvofen_info { mac_address = mac };
            return device;
        }

        private int Count(int entry)
        {
            string text = string.Format(logger.GetEntries().Checks()[entry].Description(), "127.0.0.1");
            return log.Items.Cast<string>().Count(line => line.EndsWith(text, StringComparison.Ordinal));
        }

        [Fact]
        public void ActivationIsRefusedAndLeavesTheCardUnlicensed()
        {
            var device = Card("00C0B7000001");

            activator.ActivateLicense(device, "ABCD-EFGH-IJKL-MNOP");

            // Activation must create a folder named after the MAC even though the server refuses.
            Assert.True(Directory.Exists(AppConstants.AppDataDirectory + "00C0B7000001"));
            Assert.Equal(1, Count(37));
            Assert.Equal(1, Count(36));
            Assert.False(device.IsLicensed());
            Assert.Null(device.ActivationID);
        }

        /// <summary>
        /// Runs the activation window with the licence server stopped, and closes each dialog that
        /// the run opens.
        /// </summary>
        [Fact]
        public void UnreachableServerIsShownBeforeTheSummary()
        {
            var device = Card("00C0B7000008");
            var shown = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            // Each tick records and closes every open form other than MainForm and ActivationForm,
            // so the recorded names follow the order the dialogs appeared.
            timer.Tick += (x, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm) && !(f is ActivationForm)).ToList())
                {
                    shown.Add(dialog.GetType().Name);
                    dialog.DialogResult = DialogResult.OK;
                }
            };
            // Stopped before the run and restarted in finally, so later tests find the server even
            // if the run throws.
            LicenceServer("stop");
            try
            {
                using (var main = new MainForm())
                using (var form = new ActivationForm(new List<RenvofenDevice> { device }, activator, logger, logger.GetEntries(), main))
                {
                    form.Show();
                    form.Controls.Find(Assets.ResourceKeys.Bl(), true)[0].Text = "ABCD-EFGH-IJKL-MNOP";
                    timer.Start();
                    ((Button)form.Controls.Find(Assets.ResourceKeys.BR(), true)[0]).PerformClick();
                    // Pumps messages for at most 600 × 50 ms, 30 seconds, letting the run, its
                    // dialogs and the timer proceed until the form disposes itself.
                    for (int i = 0; i < 600 && !form.IsDisposed; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                }
            }
            finally
            {
                timer.Dispose();
                LicenceServer("start");
            }
            Assert.Equal(1, Count(35));
            Assert.Equal(new[] { "MessageBoxForm", "ScanResultForm" }, shown);
        }

        private static void LicenceServer(string verb)
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/licence-server/" + verb + ".sh");
            // Standard output is read to the end before WaitForExit, which avoids a hang once the
            // script fills the pipe.
            using (var process = Process.Start(new ProcessStartInfo("bash", script) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
        }

        [Fact]
        public void SyncIsRefusedForEveryCard()
        {
            var devices = new[] { Card("00C0B7000002"), Card("00C0B7000003") };

            foreach (var device in devices)
            {
                activator.SyncLicense(device);
            }

            Assert.Equal(2, Count(28));
            Assert.Equal(2, Count(36));
            Assert.All(devices, device => Assert.Null(device.LicenseExpirationDate));
        }

        [Fact]
        public void OnlyAnExpiringLicenceIsRenewed()
        {
            var unlicensed = Card("00C0B7000004");
            var expiring = Card("00C0B7000005");
            expiring.LicenseExpirationDate = DateTime.Now.AddDays(10);

            // A card with no expiration date logs no entry 28; the card expiring in ten days logs
            // entries 28 and 36 once each.
            activator.RenewIfExpiring(unlicensed);
            Assert.Equal(0, Count(28));

            activator.RenewIfExpiring(expiring);
            Assert.Equal(1, Count(28));
            Assert.Equal(1, Count(36));
        }

        [Theory]
        [InlineData("ABC-123", false)]
        [InlineData("ABCD-EFGH-IJKL-MNOP", true)]
        public void ActivationIdsAreChecked(string activationId, bool valid)
        {
            Assert.Equal(valid, LicenseValidator.IsValidActivationId(activationId));
        }

        /// <summary>
        /// Opens the stores again in a domain whose folder lacks the native library.
        /// </summary>
        [Fact]
        public void MissingNativeLibraryIsLoggedAndStopsTheRun()
        {
            // The folder gets a copy of every file in the test's base directory except those whose
            // path contains "Elvavel".
            string folder = Path.Combine(Path.GetTempPath(), "security-nolib-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory).Where(f => !f.Contains("Elvavel")))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            // The second domain's ApplicationBase is the copied folder, so it loads the program
            // from there.
            AppDomain domain = AppDomain.CreateDomain("nolib", null, new AppDomainSetup { ApplicationBase = folder });
            try
            {
                // ActivateAllRun derives from MarshalByRefObject, so this returns a proxy and Run
                // executes in the other domain, handing back only strings.
                var run = (ActivateAllRun)domain.CreateInstanceAndUnwrap(typeof(ActivateAllRun).Assembly.FullName, typeof(ActivateAllRun).FullName);
                string[] lines = run.Run();
                Assert.Equal("System.DllNotFoundException", lines[0]);
                // The first line names the exception type, and exactly one log line must end with
                // entry 24's text.
                Assert.Single(lines, line => line.EndsWith(new ActivityLogger().GetEntries().Checks()[24].Description(), StringComparison.Ordinal));
            }
            finally
            {
                // Unloading the domain first releases the copied assemblies it loaded, so the
                // folder can then be deleted.
                AppDomain.Unload(domain);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// On an exception it returns the type name followed by every log line; otherwise only "no
        /// exception", which fails the check on the first line.
        /// </summary>
        public class ActivateAllRun : MarshalByRefObject
        {
            public string[] Run()
            {
                var list = new ListBox();
                try
                {
                    new LicenseActivator(new ActivityLogger(list), new FirmwareInspector()).ActivateAll(new[] { Card("00C0B7000006"), Card("00C0B7000007") });
                    return new[] { "no exception" };
                }
                catch (Exception e)
                {
                    return new[] { e.GetType().FullName }.Concat(list.Items.Cast<string>()).ToArray();
                }
            }
        }
    }
}
