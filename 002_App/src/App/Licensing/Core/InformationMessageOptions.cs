/*
 * Gathers the settings for one information message: feature usage entries, vendor key/value items,
 * a host id pair, a UUID, a VM-info flag and a server instance fixed at construction. The getters
 * hand out the held collections themselves, so callers can still change them after reading.
 */
namespace App.Licensing.Core
{
    using System;
    using System.Collections.Generic;
    using VelriVia;

    internal sealed class InformationMessageOptions : IInformationMessageOptions
    {
        private bool m_addExistingFeatures;
        private byte[] m_uuid;
        private HostIdEnum? m_hostIdType;
        private string m_hostId;
        private LicenseServerInstance m_serverInstance;
        /// <summary>
        /// Created at declaration, so FeatureUsage and VendorDictionary never return null, even
        /// when nothing was added.
        /// </summary>
        private FeatureDataCollection m_featureUsage = new FeatureDataCollection();
        private Dictionary<string, object> m_vendorDictionary = new Dictionary<string, object>();
        /// <summary>
        /// Nullable, so an unset value (null) can be told apart from an explicit false.
        /// </summary>
        private bool? m_addVmInfo;

        public InformationMessageOptions(LicenseServerInstance serverInstance)
        {
            this.m_serverInstance = serverInstance;
        }

        public void AddFeatureUsage(string featureName, string featureVersion, int featureCount, DateTime? expiration)
        {
            // The int count is widened to long to fit the FeatureData constructor.
            this.m_featureUsage.Add(new FeatureData(featureName, featureVersion, (long) featureCount, expiration));
        }

        public void AddVendorDictionaryItem(string key, string data)
        {
            // Dictionary.Add throws on a duplicate or null key, so each key may be given only once
            // across both overloads.
            this.m_vendorDictionary.Add(key, data);
        }

        public void AddVendorDictionaryItem(string key, int data)
        {
            // The int is stored boxed as object, beside string values in the same map.
            this.m_vendorDictionary.Add(key, data);
        }

        internal void SetHostId(HostIdEnum hostIdType, string hostId)
        {
            // Type and id are set together; HostIdType stays null until this is called.
            this.m_hostIdType = new HostIdEnum?(hostIdType);
            this.m_hostId = hostId;
        }

        public bool? AddVmInfo
        {
            get
            {
                return this.m_addVmInfo;
            }
            set
            {
                this.m_addVmInfo = value;
            }
        }

        public bool AddExistingFeatures
        {
            get
            {
                return this.m_addExistingFeatures;
            }
            set
            {
                this.m_addExistingFeatures = value;
            }
        }

        public FeatureDataCollection FeatureUsage
        {
            get
            {
                return this.m_featureUsage;
            }
        }

        public string HostId
        {
            get
            {
                return this.m_hostId;
            }
        }

        public HostIdEnum? HostIdType
        {
            get
            {
                return this.m_hostIdType;
            }
        }

        public Dictionary<string, object> VendorDictionary
        {
            get
            {
                return this.m_vendorDictionary;
            }
        }

        public byte[] UUID
        {
            get
            {
                return this.m_uuid;
            }
            set
            {
                // The array is kept by reference, so later changes by the caller show through.
                this.m_uuid = value;
            }
        }

        public LicenseServerInstance ServerInstance
        {
            get
            {
                if (this.m_serverInstance != LicenseServerInstance.Default)
                {
                    return this.m_serverInstance;
                }
                return LicenseServerInstance.Default;
            }
        }
    }
}
