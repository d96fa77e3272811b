/*
 * The program's enums and fixed values.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace App
{
    public static class AppConstants
    {
        /// <summary>
        /// Ends with a separator, because each card's licence store is this folder plus its MAC.
        /// </summary>
        public static readonly string AppDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Security") + Path.DirectorySeparatorChar;

        public static readonly byte[] ProtectionEntropy = { 0x53, 0x65, 0x63, 0x75, 0x72, 0x69, 0x74, 0x79 };

        public enum ArgsFunctionType { ArgsFunctionUnknown, Clean }

        public enum ArgsParseError { ParseErrorNone, ParseErrorUnknownArgument, ParseFunctionArgsIncomplete }

        public enum AccessProtocol { ProtocolFTP, ProtocolSFTP }

        public enum ConnectionStatus { Success, IncorrectCredentials, FileNotFound, CouldNotConnect, InvalidHost, ResumeNotSupported, Unknown }

        public enum DeviceCommitError { Success, DuplicateDevice, IncorrectPlatform }

        public enum DeviceFileStatus { DeviceFileParseSuccess, DeviceFileParsePartial, DeviceFileParseFailed, DeviceFileParseAtDefault }

        /// <summary>
        /// One member a column of a device file line, in column order.
        /// </summary>
        public enum DeviceFileField { Address, Protocol, Port, UserName, Password }

        public enum FirmwareModules { FirmwareModuleBootMonitor, FirmwareModuleOperatingSystem, FirmwareModuleApplication }

        public enum FirmwareUpdateResult { UserCancelled, ErrorOccurred, Success }

        public enum AppNames { INVALID, SU, SUCAN, RPDU2G }

        /// <summary>
        /// Shares its values with AppNames; each description is the licence feature's name.
        /// </summary>
        public enum LicenseFeatures
        {
            [Description("INVALID")] INVALID,
            [Description("SU")] SU,
            [Description("SUCAN")] SUCAN,
            [Description("RPDU2G")] RPDU2G
        }
    }
}
