/*
 * Turns a delimited device file into RenvofenDevice objects and writes a fixed header report.
 * ParseDeviceFile reads each non-comment line, checks that it has exactly one field per
 * DeviceFileField name, and validates the fields in enum order. A line stops at its first bad
 * field. Passwords are protected with DPAPI for the current user before they are stored, so the
 * upload and download code can unprotect them only under the same Windows account. The counts of
 * added and rejected lines decide the returned status.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using Microsoft.VisualBasic.FileIO;
using SecureRENVOFENSystemTool.src;

namespace App
{
    internal class DeviceFileReader
    {
        /// <summary>
        /// Overwrites the file at path with a header block, the current local time and one sample
        /// line built from resource strings and port 22. The finally block closes the writer even
        /// when a write throws.
        /// </summary>
        public static void WriteReport(string path)
        {
            StreamWriter streamWriter = new StreamWriter(path);
            try
            {
                streamWriter.WriteLine(Assets.ResourceKeys.hr());
                streamWriter.WriteLine(Assets.ResourceKeys.hS() + DateTime.Now.ToString());
                streamWriter.WriteLine(Assets.ResourceKeys.N());
                streamWriter.WriteLine(Assets.ResourceKeys.hs());
                // Its fields are joined with the same separator string that ParseDeviceFile uses
                // as its delimiter, so the sample line has the layout that the parser reads back.
                streamWriter.WriteLine(Assets.ResourceKeys.hT() + Assets.ResourceKeys.bb() + Assets.ResourceKeys.ht() + Assets.ResourceKeys.v() + Assets.ResourceKeys.ht() + 22 + Assets.ResourceKeys.ht() + Assets.ResourceKeys.hU() + Assets.ResourceKeys.ht() + Assets.ResourceKeys.hU());
            }
            finally
            {
                streamWriter.Close();
            }
        }
        public bool HasFailed()
        {
            return failed;
        }
        private string filePath;
        private bool failed;
        public DeviceFileReader()
        {
            filePath = Assets.ResourceKeys.BV();
        }
        public DeviceFileReader(string path)
        {
            filePath = path;
        }
        /// <summary>
        /// Appends each valid device to the caller's list and returns a status from the added and
        /// failed counts. The list is not cleared first, so devices already in it count toward the
        /// status. The file opened is the path from BV(), the same value the parameterless
        /// constructor stores. When silent is true, rejected lines are counted but not logged.
        /// </summary>
        public static AppConstants.DeviceFileStatus ParseDeviceFile(List<RenvofenDevice> devices, bool silent = false)
        {
            int failedCount = 0;
            int lineNumber = 0;
            ActivityLogger logger = new ActivityLogger(null);
            InputValidator.ValidationKinds failures = InputValidator.ValidationKinds.None;
            RenvofenDevice device = new RenvofenDevice(string.Empty, 22, string.Empty, string.Empty);
            // Lines that start with the comment token are skipped by the parser and count toward
            // neither total.
            using (TextFieldParser textFieldParser = new TextFieldParser(Assets.ResourceKeys.BV()))
            {
                textFieldParser.TextFieldType = FieldType.Delimited;
                textFieldParser.CommentTokens = new string[]
                {
                    Assets.ResourceKeys.hu()
                };
                textFieldParser.SetDelimiters(new string[]
                {
                    Assets.ResourceKeys.ht()
                });
                while (!textFieldParser.EndOfData)
                {
                    string[] fields = textFieldParser.ReadFields();
                    // This counts lines returned by ReadFields, so skipped comment lines do not
                    // move it; the number logged is the data-line position, not the physical line.
                    lineNumber++;
                    // A line with too many or too few fields is rejected as a whole before any
                    // field is looked at.
                    if (fields != null && fields.Length != Enum.GetNames(typeof(AppConstants.DeviceFileField)).Length)
                    {
                        failedCount++;
                        if (!silent)
                        {
                            logger.Log(logger.GetEntries().Checks()[49], lineNumber);
                        }
                    }
                    else
                    {
                        // Fields are checked in enum order, and the switch reads them from indexes
                        // 0 to 4. Reordering the enum or the columns changes which column each
                        // check reads.
                        foreach (AppConstants.DeviceFileField deviceFileField in Enum.GetValues(typeof(AppConstants.DeviceFileField)))
                        {
                            switch (deviceFileField)
                            {
                                case AppConstants.DeviceFileField.Address:
                                    if (fields != null && fields[0] != null)
                                    {
                                        if (InputValidator.IsValidHost(fields[0]))
                                        {
                                            device.Address = fields[0];
                                        }
                                        else
                                        {
                                            if (!silent)
                                            {
                                                logger.Log(logger.GetEntries().Checks()[49], lineNumber);
                                            }
                                            Bits.BitFlags.AddFlags<InputValidator.ValidationKinds>(ref failures, InputValidator.ValidationKinds.Host);
                                        }
                                    }
                                    break;
                                case AppConstants.DeviceFileField.Protocol:
                                    if (fields != null && fields[1] != null)
                                    {
                                        if (InputValidator.IsYes(fields[1]))
                                        {
                                            // Only a value that equals V() exactly, case included,
                                            // selects FTP. Any other value that passes the check
                                            // selects SFTP.
                                            device.Protocol = fields[1].Equals(Assets.ResourceKeys.V(), StringComparison.Ordinal) ? AppConstants.AccessProtocol.ProtocolFTP : AppConstants.AccessProtocol.ProtocolSFTP;
                                        }
                                        else
                                        {
                                            if (!silent)
                                            {
                                                logger.Log(logger.GetEntries().Checks()[49], lineNumber);
                                            }
                                            Bits.BitFlags.AddFlags<InputValidator.ValidationKinds>(ref failures, InputValidator.ValidationKinds.Port);
                                        }
                                    }
                                    break;
                                case AppConstants.DeviceFileField.Port:
                                    if (fields != null && fields[2] != null)
                                    {
                                        if (InputValidator.IsValidPort(fields[2]))
                                        {
                                            // The parse runs only after IsValidPort has accepted
                                            // the text, and it uses the current culture.
                                            device.Port = Convert.ToInt32(fields[2], CultureInfo.CurrentCulture);
                                        }
                                        else
                                        {
                                            if (!silent)
                                            {
                                                logger.Log(logger.GetEntries().Checks()[49], lineNumber);
                                            }
                                            Bits.BitFlags.AddFlags<InputValidator.ValidationKinds>(ref failures, InputValidator.ValidationKinds.Text);
                                        }
                                    }
                                    break;
                                case AppConstants.DeviceFileField.UserName:
                                    if (fields != null && fields[3] != null)
                                    {
                                        if (InputValidator.IsNonEmpty(fields[3]))
                                        {
                                            device.UserName = fields[3];
                                        }
                                        else
                                        {
                                            if (!silent)
                                            {
                                                logger.Log(logger.GetEntries().Checks()[49], lineNumber);
                                            }
                                            Bits.BitFlags.AddFlags<InputValidator.ValidationKinds>(ref failures, InputValidator.ValidationKinds.Count);
                                        }
                                    }
                                    break;
                                case AppConstants.DeviceFileField.Password:
                                    if (fields != null && fields[4] != null)
                                    {
                                        if (InputValidator.IsNonEmpty(fields[4]))
                                        {
                                            // The value is trimmed and UTF-8 encoded, then
                                            // protected with the shared entropy in CurrentUser
                                            // scope. Unprotecting it needs the same entropy and
                                            // the same Windows user.
                                            device.UserPassword = ProtectedData.Protect(Encoding.UTF8.GetBytes(fields[4].Trim()), AppConstants.ProtectionEntropy, DataProtectionScope.CurrentUser);
                                        }
                                        else
                                        {
                                            if (!silent)
                                            {
                                                logger.Log(logger.GetEntries().Checks()[49], lineNumber);
                                            }
                                            Bits.BitFlags.AddFlags<InputValidator.ValidationKinds>(ref failures, InputValidator.ValidationKinds.Extended);
                                        }
                                    }
                                    break;
                            }
                            // This stops at the first failing field. The device is then discarded,
                            // so later fields on that line are neither validated nor logged.
                            if (failures != InputValidator.ValidationKinds.None)
                            {
                                break;
                            }
                        }
                        if (failures == InputValidator.ValidationKinds.None)
                        {
                            devices.Add(device);
                        }
                        else
                        {
                            failedCount++;
                        }
                        // The flags and the device object are reset for the next line. A new
                        // object is needed because the list holds a reference to the one just
                        // added, and reusing it would overwrite that entry.
                        failures = InputValidator.ValidationKinds.None;
                        device = new RenvofenDevice(string.Empty, 0, string.Empty, string.Empty);
                    }
                }
            }
            // Example: a file with only comment lines gives 0 and 0, so the result is
            // DeviceFileParseAtDefault.
            if (devices.Count == 0 && failedCount == 0)
            {
                return AppConstants.DeviceFileStatus.DeviceFileParseAtDefault;
            }
            // Example: 3 good lines and 1 rejected line give DeviceFileParsePartial.
            if (devices.Count > 0 && failedCount > 0)
            {
                return AppConstants.DeviceFileStatus.DeviceFileParsePartial;
            }
            // Example: 0 good lines and 2 rejected lines give DeviceFileParseFailed.
            if (devices.Count == 0 && failedCount > 0)
            {
                return AppConstants.DeviceFileStatus.DeviceFileParseFailed;
            }
            // This is reached only when at least one device was added and no line was rejected.
            return AppConstants.DeviceFileStatus.DeviceFileParseSuccess;
        }
    }
}
