using System;

namespace VelriVia
{
    public interface IDeviceInformation
    {
        String DeviceName { get; set; }

        String DeviceType { get; set; }

        String HostName { get; set; }

        String HostType { get; set; }

        byte[] UUID { get; }

        bool IsContainerized { get; }

        /// <summary>
        /// Returns a UUID for each server instance, separate from the single UUID property.
        /// </summary>
        byte[] GetServerInstanceUuid(LicenseServerInstance serverInstance);
    }
}
