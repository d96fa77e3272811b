/*
 * Exposes device and host names and types, the device UUID, a containerized flag and a UUID lookup
 * keyed by LicenseServerInstance.
 */
using System;

namespace VelriVia
{
    public interface IDeviceInformation
    {
        String DeviceName { get; set; }

        String DeviceType { get; set; }

        String HostName { get; set; }

        String HostType { get; set; }
        /// <summary>
        /// Short names of the HostName and HostType setters.
        /// </summary>
        void B(String hostName);
        void b(String hostType);

        byte[] UUID { get; }

        bool IsContainerized { get; }

        byte[] GetServerInstanceUuid(LicenseServerInstance serverInstance);
    }
}
