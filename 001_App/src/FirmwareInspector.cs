/*
 * Reads version and product data from firmware images packed in an encrypted archive.
 * VerifyFirmware decrypts the archive, extracts its entries and matches each entry name against
 * two patterns. Matched entries are parsed into FirmwareImageInfo objects that the accessor
 * methods read later. Accessors called before a successful parse, or after an archive with no
 * matching entry, fall back to the N() string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace App
{
    public class FirmwareInspector
    {
        private FirmwareImageInfo bootMonitor;
        private FirmwareImageInfo operatingSystem;
        private FirmwareImageInfo application;

        public FirmwareInspector()
        {
        }

        public bool VerifyFirmware()
        {
            // Entries are handled in the order the extractor returns them, and a later match
            // replaces an earlier one. The method returns false at the first image that fails to
            // parse.
            foreach (KeyValuePair<string, MemoryStream> keyValuePair in ArchiveExtractor.ExtractEntries(AesFileDecryptor.DecryptFile(Assets.ResourceKeys.m())))
            {
                if (Regex.Match(keyValuePair.Key, Assets.ResourceKeys.hz(), RegexOptions.IgnoreCase).Success)
                {
                    this.bootMonitor = new FirmwareImageInfo(AppConstants.FirmwareModules.FirmwareModuleBootMonitor);
                    if (!this.bootMonitor.ParseImage(keyValuePair.Value.ToArray()))
                    {
                        return false;
                    }
                }
                // The bytes of this one entry are parsed twice, once as the operating system
                // module and once as the application module, so both objects come from the same
                // image.
                if (Regex.Match(keyValuePair.Key, Assets.ResourceKeys.IA(), RegexOptions.IgnoreCase).Success)
                {
                    this.operatingSystem = new FirmwareImageInfo(AppConstants.FirmwareModules.FirmwareModuleOperatingSystem);
                    if (!this.operatingSystem.ParseImage(keyValuePair.Value.ToArray()))
                    {
                        return false;
                    }
                    this.application = new FirmwareImageInfo(AppConstants.FirmwareModules.FirmwareModuleApplication);
                    if (!this.application.ParseImage(keyValuePair.Value.ToArray()))
                    {
                        return false;
                    }
                }
            }
            // This is also reached when no entry matched either pattern, leaving the three images
            // null.
            return true;
        }

        public string BootMonitorVersion()
        {
            return this.bootMonitor?.GetPlatform() ?? Assets.ResourceKeys.N();
        }

        public string OperatingSystemVersion()
        {
            return this.operatingSystem?.GetPlatform() ?? Assets.ResourceKeys.N();
        }

        public string ApplicationVersion()
        {
            return this.application?.GetPlatform() ?? Assets.ResourceKeys.N();
        }

        public string ApplicationProductName()
        {
            return this.application?.GetDescription() ?? Assets.ResourceKeys.N();
        }

        /// <summary>
        /// The application's revision is upper-cased with the current culture and compared with
        /// three resource strings in turn. The first match picks SU, SUCAN or RPDU2G; no match, or
        /// no application image, gives INVALID.
        /// </summary>
        public AppConstants.AppNames GetAppName()
        {
            string appName = (this.application?.GetRevision() ?? Assets.ResourceKeys.N()).ToUpper(CultureInfo.CurrentCulture);
            if (!(appName == Assets.ResourceKeys.IB()))
            {
                if (!(appName == Assets.ResourceKeys.Ib()))
                {
                    if (!(appName == Assets.ResourceKeys.IC()))
                    {
                        return AppConstants.AppNames.INVALID;
                    }
                    return AppConstants.AppNames.RPDU2G;
                }
                else
                {
                    return AppConstants.AppNames.SUCAN;
                }
            }
            else
            {
                return AppConstants.AppNames.SU;
            }
        }

        /// <summary>
        /// A null name makes TryParse fail and return false. Otherwise the upper-cased name must
        /// parse to an enum member equal to the value that GetAppName detected.
        /// </summary>
        public bool MatchesAppName(string name)
        {
            AppConstants.AppNames appNames = this.GetAppName();
            AppConstants.AppNames parsed = AppConstants.AppNames.INVALID;
            return Enum.TryParse<AppConstants.AppNames>(name?.ToUpper(CultureInfo.CurrentCulture), out parsed) && appNames.Equals(parsed);
        }
    }
}
