using System;
using System.IO;
using System.Linq;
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

            Assert.True(Directory.Exists(AppConstants.AppDataDirectory + "00C0B7000001"));
            Assert.Equal(1, Count(37));
            Assert.Equal(1, Count(36));
            Assert.False(device.IsLicensed());
            Assert.Null(device.ActivationID);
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
            string folder = Path.Combine(Path.GetTempPath(), "security-nolib-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory).Where(f => !f.Contains("Elvavel")))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            AppDomain domain = AppDomain.CreateDomain("nolib", null, new AppDomainSetup { ApplicationBase = folder });
            try
            {
                var run = (ActivateAllRun)domain.CreateInstanceAndUnwrap(typeof(ActivateAllRun).Assembly.FullName, typeof(ActivateAllRun).FullName);
                string[] lines = run.Run();
                Assert.Equal("System.DllNotFoundException", lines[0]);
                Assert.Single(lines, line => line.EndsWith(new ActivityLogger().GetEntries().Checks()[24].Description(), StringComparison.Ordinal));
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(folder, true);
            }
        }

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
