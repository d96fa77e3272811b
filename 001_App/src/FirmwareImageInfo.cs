/*
 * Reads the header of a firmware image. The header is ASCII text at the start of the image, one
 * line a module the image holds, ended by an empty line:
 *     FirmwareModuleOperatingSystem;v2.1.0;Network Management Card OS;AOS
 * that is the module, its version, its product description and its revision name. An operating
 * system image also carries the line of the application it contains.
 */
using System;
using System.Text;

namespace App
{
    public class FirmwareImageInfo
    {
        private readonly AppConstants.FirmwareModules module;
        private string platform;
        private string description;
        private string revision;

        public FirmwareImageInfo(AppConstants.FirmwareModules module)
        {
            this.module = module;
        }

        /// <summary>
        /// False when the image has no header, or no complete line for this module.
        /// </summary>
        public bool ParseImage(byte[] image)
        {
            string text = Encoding.ASCII.GetString(image ?? new byte[0]).Replace("\r", string.Empty);
            int end = text.IndexOf("\n\n", StringComparison.Ordinal);
            if (end < 0)
            {
                return false;
            }
            foreach (string line in text.Substring(0, end).Split('\n'))
            {
                string[] fields = line.Split(';');
                if (fields.Length == 4 && fields[0] == module.ToString() && Array.TrueForAll(fields, f => f.Trim().Length > 0))
                {
                    platform = fields[1].Trim();
                    description = fields[2].Trim();
                    revision = fields[3].Trim();
                    return true;
                }
            }
            return false;
        }

        public string GetPlatform()
        {
            return platform;
        }

        public string GetDescription()
        {
            return description;
        }

        public string GetRevision()
        {
            return revision;
        }
    }
}
