/*
 * Combines feature information, extended attributes and host IDs into one feature record with
 * preview, served and grace-period flags, counts, the owning server instance and final and
 * entitlement expirations.
 */
using System;

namespace VelriVia
{
    public interface IFeature : IFeatureInformation, IExtendedLicensingAttributes, IHostIdCollection
    {
        bool IsPreview { get; }

        bool IsServed { get; }

        bool IsInGracePeriod { get; }

        /// <summary>
        /// Returns an ErrorCode rather than a bool, so a caller learns which status blocks
        /// acquisition.
        /// </summary>
        ErrorCode ValidStatusForAcquisition();

        [Obsolete("ValidStatusForServing is deprecated. This function is no longer relevant to " +
            "the client kit.")]
        ErrorCode ValidStatusForServing();
        
        long AvailableAcquisitionCount { get; }
        
        long MaxCount { get; }
        
        long UncountedValue { get; }

        LicenseServerInstance ServerInstance { get; }

        DateTime? FinalExpiration { get; }

        DateTime? EntitlementExpiration { get; }
    }
}
