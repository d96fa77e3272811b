/*
 * Gathers the acquisition, license source, windback, trial, capability, feature, source property,
 * server update, device, host, VM and short code interfaces into one manager. It adds reset,
 * return-all, a write-only VM detection switch and message type detection from raw bytes.
 */
using System;

namespace VelriVia
{
    public interface ILicenseManager : ILicenseAcquisition, ILicenseSourceCollection,
        IWindbackDetection, ITrialLicenses, ICapabilities, IFeatures, ILicenseSourceProperties,
        IServerUpdateInformation, IDeviceInformation, IHostInformation, IVirtualMachineInformation,
        IShortCode
    {
        void Reset();

        void ReturnAllLicenses();

        bool VMDetectionEnabled { set; }

        MessageTypeEnum MessageType(Byte[] messageData);
    }
}
