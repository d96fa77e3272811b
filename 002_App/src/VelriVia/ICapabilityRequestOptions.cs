/*
 * Declares the options that ICapabilities.CreateCapabilityRequestOptions returns and
 * CreateCapabilityRequest consumes. Rights IDs, desired features, vendor dictionary entries,
 * feature selectors and auxiliary host IDs are gathered through the Add methods. Scalar settings
 * hold the request's operation, correlation and borrowing. Most flags are nullable bools, so an
 * unset flag (null) stays distinct from an explicit false.
 */
using System;
using System.Collections.Generic;

namespace VelriVia
{
    public interface ICapabilityRequestOptions
    {
        void Reset();

        RightsIdCollection Rights { get; }

        FeatureDataCollection DesiredFeatures { get; }

        Dictionary<String, Object> VendorDictionary { get; }

        Dictionary<String, Object> FeatureSelectors { get; }

        /// <summary>
        /// Each entry pairs a host ID type with a value, and a List, unlike a dictionary keyed by
        /// type, can hold several IDs of the same type.
        /// </summary>
        List<KeyValuePair<HostIdEnum, String>> AuxiliaryHostIds { get; }

        [Obsolete("AddExistingFeatures is deprecated. To renew existing features, use " +
            "Incremental instead.")]
        bool AddExistingFeatures { get; set; }

        /// <summary>
        /// HostId and HostIdType have only getters, so the host identity cannot be set through
        /// these options.
        /// </summary>
        String HostId { get; }
        HostIdEnum? HostIdType { get; }

        String RequestorId { get; set; }
        String AcquisitionId { get; set; }
        String EnterpriseId { get; set; }

        String CorrelationId { get; set; }
        String SetCorrelationId();

        CapabilityRequestOperation Operation { get; set; }
        bool? ForceResponse { get; set; }
        bool? ForceIncludeUuid { get; set; }

        uint? BorrowInterval { get; set; }
        ExpirationValidationIntervalEnum? BorrowGranularity { get; set; }

        bool? IncludeVendorDictionary { get; set; }

        List<String> IncludeVendorDictionaryByKey { get; set; }

        bool? OneTimeActivation { get; set; }

        /// <summary>
        /// ServerInstance is read-only here. The CreateCapabilityRequestOptions overload that takes
        /// a LicenseServerInstance is the visible way to pick it.
        /// </summary>
        LicenseServerInstance ServerInstance { get; }

        bool? ServedBuffer { get; set; }

        bool? Incremental { get; set; }

        bool? RequestAllFeatures { get; set; }

        /// <summary>
        /// Rights can be added from a name and copy count, or from a prepared RightsIdData through
        /// the next overload.
        /// </summary>
        void AddRightsId(String rightsId, int copies);

        void AddRightsId(RightsIdData rightsIdData);

        void AddDesiredFeature(FeatureData featureData);

        void AddVendorDictionaryItem(String key, String data);

        void AddVendorDictionaryItem(String key, int data);

        void AddFeatureSelectorItem(String key, String data);

        void AddAuxiliaryHostId(HostIdEnum type, string id);

        bool? AddVmInfo { get; set; }
    }
}
