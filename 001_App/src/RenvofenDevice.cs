/*
 * One network management card: how to reach it, what it reported about itself and its licence
 * state. Saved in the device list with XmlSerializer, so every member is a public property.
 */
using System;
using SecureRENVOFENSystemTool;

namespace App
{
    public class RenvofenDevice
    {
        public string Address { get; set; }

        public int Port { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// ProtectedData bytes of the password, made with AppConstants.ProtectionEntropy.
        /// </summary>
        public byte[] UserPassword { get; set; }

        public AppConstants.AccessProtocol Protocol { get; set; }

        public renvofen_info QueryData { get; set; }

        public string ActivationID { get; set; }

        public DateTime? LicenseExpirationDate { get; set; }

        public bool HasBeenLicensed { get; set; }

        public bool HasMismatchedLicense { get; set; }

        public RenvofenDevice()
        {
        }

        public RenvofenDevice(string address, int port, string userName, string activationId)
        {
            Address = address;
            Port = port;
            UserName = userName;
            ActivationID = activationId;
        }

        public bool IsLicensed()
        {
            return LicenseExpirationDate.HasValue && LicenseExpirationDate.Value > DateTime.Now;
        }
    }
}
