/*
 * The main window's firmware update job. The bundle is verified, each card in the list is compared
 * with the bundle's boot monitor, operating system and application versions, and after the summary
 * the bundle's images are uploaded to every card that is out of date. Each outcome is logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    public partial class MainForm
    {
        /// <summary>
        /// The bundle is verified and unpacked into memory once, before any card is counted. A bad
        /// bundle therefore stops the job before any card is touched, and the same images are
        /// reused for every outdated card.
        /// </summary>
        private void UpdateFirmware()
        {
            Dictionary<string, MemoryStream> images;
            try
            {
                if (!inspector.VerifyFirmware())
                {
                    statusLogger.Log(messages.Checks()[29], Assets.ResourceKeys.m());
                    return;
                }
                images = ArchiveExtractor.ExtractEntries(AesFileDecryptor.DecryptFile(Assets.ResourceKeys.m()));
            }
            catch (Exception e) when (IsBundleFault(e))
            {
                statusLogger.Log(messages.Checks()[29], e.Message);
                return;
            }
            var outdated = new List<RenvofenDevice>();
            int upToDate = 0, mismatched = 0, unreachable = 0;
            // Each card lands in exactly one group, tested in this order: no QueryData,
            // application name mismatch, all three versions equal, otherwise outdated. A card
            // missing a version list compares null and counts as outdated unless the bundle's
            // version is also null.
            foreach (RenvofenDevice device in devices)
            {
                var info = device.QueryData;
                if (info == null)
                {
                    unreachable++;
                    statusLogger.Log(messages.Checks()[11], device.Address);
                }
                else if (!inspector.MatchesAppName(info.app?.FirstOrDefault()?.name))
                {
                    mismatched++;
                    statusLogger.Log(messages.Checks()[46], device.Address);
                }
                else if (info.aos?.FirstOrDefault()?.version == inspector.OperatingSystemVersion() && info.app.FirstOrDefault()?.version == inspector.ApplicationVersion() && info.boot?.FirstOrDefault()?.version == inspector.BootMonitorVersion())
                {
                    upToDate++;
                    statusLogger.Log(messages.Checks()[13], device.Address);
                }
                else
                {
                    outdated.Add(device);
                }
            }
            // The arguments map to the dialog's lastCount, firstCount, secondCount and thirdCount
            // parameters in that order.
            using (var summary = new SummaryDialog(unreachable, outdated.Count, upToDate, mismatched))
            {
                Selection = summary;
                if (summary.ShowDialog(this) != DialogResult.Yes)
                {
                    statusLogger.Log(messages.Checks()[50]);
                    ShowOwnedDialog(new FirmwareResultDialog(this, AppConstants.FirmwareUpdateResult.UserCancelled, 0, 0));
                    return;
                }
            }
            int failed = 0;
            // A card fails on its first upload exception, and its remaining images are skipped.
            // The other cards are still tried.
            foreach (RenvofenDevice device in outdated)
            {
                try
                {
                    foreach (KeyValuePair<string, MemoryStream> image in images)
                    {
                        FtpTransfer.UploadFile(device, image.Value.ToArray(), image.Key);
                    }
                    statusLogger.Log(messages.Checks()[2], device.Address);
                }
                catch (Exception e)
                {
                    failed++;
                    statusLogger.Log(messages.Checks()[45], device.Address, e.Message);
                }
            }
            // With 5 outdated cards and 2 failures, the dialog shows ErrorOccurred with 3 and 2.
            // With no outdated cards, it shows Success with 0 and 0.
            ShowOwnedDialog(new FirmwareResultDialog(this, failed > 0 ? AppConstants.FirmwareUpdateResult.ErrorOccurred : AppConstants.FirmwareUpdateResult.Success, outdated.Count - failed, failed));
        }
    }
}
