/*
 * Tests start-up in two ways: one test launches the built executable under mono and reads its log,
 * and the other builds the main window in-process. The tamper test flips one bit in a listed
 * library, expects a log message naming that file, and always restores the bytes. ProgramLogs
 * empties the log and deletes the device list before launching, so anything found comes from this
 * run.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    [Collection("AppData")]
    public class StartTests
    {
        /// <summary>
        /// Starts the program itself, as a user would, and waits until its log holds the text or its
        /// main window has saved the card list.
        /// </summary>
        private static bool ProgramLogs(string text)
        {
            string log = AppConstants.AppDataDirectory + "activity.log";
            Directory.CreateDirectory(AppConstants.AppDataDirectory);
            string deviceList = AppConstants.AppDataDirectory + "devices.xml";
            File.WriteAllText(log, string.Empty);
            File.Delete(deviceList);
            using (var program = Process.Start(new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Security.exe")) { UseShellExecute = false }))
            {
                bool found = false;
                // Polls every 200 ms for at most 150 rounds, about 30 seconds. It stops early when
                // the text appears, the process exits or the device list file is written.
                for (int i = 0; i < 150 && !found && !program.HasExited && !File.Exists(deviceList); i++)
                {
                    Thread.Sleep(200);
                    found = File.ReadAllText(log).Contains(text);
                }
                // A last read after a 500 ms pause decides the result. This catches text logged
                // just before exit or after the device list appeared.
                Thread.Sleep(500);
                found = File.ReadAllText(log).Contains(text);
                if (!program.HasExited)
                {
                    program.Kill();
                }
                return found;
            }
        }

        [Fact]
        public void ChangedListedFileStopsTheStart()
        {
            string name = "Microsoft.Extensions.DependencyInjection.Abstractions.dll";
            string message = string.Format(Strings.Text081(), name);
            // The unchanged file must not produce the message, so a later hit can only come from
            // the altered bytes.
            Assert.False(ProgramLogs(message));
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
            byte[] original = File.ReadAllBytes(path);
            try
            {
                byte[] changed = (byte[])original.Clone();
                // XOR with 1 flips the lowest bit of the middle byte; for a 1000-byte file that is
                // index 500.
                changed[changed.Length / 2] ^= 1;
                File.WriteAllBytes(path, changed);
                Assert.True(ProgramLogs(message));
            }
            finally
            {
                File.WriteAllBytes(path, original);
            }
        }

        [Fact]
        public void MainWindowListsCardsAndChecks()
        {
            using (var form = new MainForm())
            {
                var lists = form.Controls.OfType<ListView>().ToList();
                Assert.Contains(lists, l => l is DeviceListView);
                // One list must hold exactly 51 items.
                Assert.Contains(lists, l => l.Items.Count == 51);
                Assert.True(form.Controls.OfType<FlowLayoutPanel>().Single().Controls.Count >= 5);
            }
        }
    }
}
