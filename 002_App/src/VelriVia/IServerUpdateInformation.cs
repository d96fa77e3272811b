/*
 * Reports the last and next server update times, both as properties and as methods per
 * LicenseServerInstance.
 */
using System;

namespace VelriVia
{
    public interface IServerUpdateInformation
    {
        DateTime LastServerUpdate { get; }

        DateTime LastServerUpdateTime(LicenseServerInstance serverInstance);

        DateTime NextServerUpdate { get; }

        DateTime NextServerUpdateTime(LicenseServerInstance serverInstance);
    }
}
