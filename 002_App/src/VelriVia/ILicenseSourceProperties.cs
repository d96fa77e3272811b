/*
 * Reads per-source metadata: vendor dictionary, correlation ID, server ID and served time. Each
 * comes either by LicenseSourceOption or, for trusted storage, by LicenseServerInstance. Served
 * time is nullable, so a source may have none recorded.
 */
using System;
using System.Collections.Generic;

namespace VelriVia
{
    public interface ILicenseSourceProperties
    {
        ReadOnlyDictionary GetVendorDictionary(LicenseSourceOption option);

        ReadOnlyDictionary GetTrustedStorageVendorDictionary(LicenseServerInstance serverInstance);

        String GetCorrelationId(LicenseSourceOption option);

        String GetTrustedStorageCorrelationId(LicenseServerInstance serverInstance);

        KeyValuePair<HostIdEnum, String> GetServerId(LicenseSourceOption option);

        KeyValuePair<HostIdEnum, String> GetTrustedStorageServerId(LicenseServerInstance serverInstance);

        DateTime? GetServedTime(LicenseSourceOption option);

        DateTime? GetTrustedStorageServedTime(LicenseServerInstance serverInstance);
    }
}
