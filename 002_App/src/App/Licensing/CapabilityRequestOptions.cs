namespace App.Licensing
{
    using System;
    using System.Collections.Generic;
    using App.Licensing.Core;
    using VelriVia;

    /// <summary>
    /// Implements the methods and properties for the CapabilityRequestOptions class.
    /// </summary>
    internal sealed class CapabilityRequestOptions : ICapabilityRequestOptions
    {
        /// <summary>
        /// Error code raised whenever a field conflicts with the current operation or with another
        /// field already set.
        /// </summary>
        private const int InvalidRequestFieldError = 1879048284;
        /// <summary>
        /// Error code raised only when the whole vendor dictionary is requested while specific keys
        /// are already listed.
        /// </summary>
        private const int VendorDictionaryConflictError = 1879048282;

        private bool _addExisting;
        private HostIdEnum? _hostIdType;
        private string _hostId;
        private string _requestorId;
        private string _acquisitionId;
        private string _enterpriseId;
        private bool? _forceResponse;
        private bool? _addVmInfo;
        private string _correlationId;
        private bool? _forceIncludeUuid;
        private uint? _humanBorrowReqedDuration;
        private bool? _includeVendorDict;
        private bool? _oneTimeActivation;
        private bool? _secServedCachedId;
        private bool? _secServedNonCached;
        private bool? _requestAllFeatures;
        private LicenseServerInstance _serviceInstance;
        private ExpirationValidationIntervalEnum? _renewGranularity;
        private RightsIdCollection _rights;
        private FeatureDataCollection _desiredFeatures;
        private Dictionary<string, object> _vendorDict;
        private Dictionary<string, object> _featureSelectors;
        private List<KeyValuePair<HostIdEnum, string>> _auxHostIds;
        private List<string> _includeVendorDictKeys;

        /// <summary>
        /// Initializes a new instance of the CapabilityRequestOptions class.
        /// </summary>
        internal CapabilityRequestOptions()
        {
            // Both constructors set the same defaults as Reset, so a new instance and a reset one
            // validate the same way.
            _operation = CapabilityRequestOperation.Request;
            _renewGranularity = ExpirationValidationIntervalEnum.ELVAVEL_EVI_DAY;
            _desiredFeatures = new FeatureDataCollection();
            _rights = new RightsIdCollection();
            _vendorDict = new Dictionary<string, object>();
            _featureSelectors = new Dictionary<string, object>();
            _auxHostIds = new List<KeyValuePair<HostIdEnum, string>>();
            _includeVendorDictKeys = new List<string>();
            _serviceInstance = LicenseServerInstance.Unknown;
        }

        /// <summary>
        /// Initializes a new instance of the CapabilityRequestOptions class for the given license server instance.
        /// </summary>
        /// <param name="serverInstance">The license server instance.</param>
        internal CapabilityRequestOptions(LicenseServerInstance serverInstance)
        {
            _operation = CapabilityRequestOperation.Request;
            _renewGranularity = ExpirationValidationIntervalEnum.ELVAVEL_EVI_DAY;
            _desiredFeatures = new FeatureDataCollection();
            _rights = new RightsIdCollection();
            _vendorDict = new Dictionary<string, object>();
            _featureSelectors = new Dictionary<string, object>();
            _auxHostIds = new List<KeyValuePair<HostIdEnum, string>>();
            _includeVendorDictKeys = new List<string>();
            // An explicit instance is kept as given; once it is above Unknown, ServedBuffer can no
            // longer be turned on.
            _serviceInstance = serverInstance;
        }

        /// <summary>
        /// Resets the object for next use.
        /// </summary>
        public void Reset()
        {
            // Operation goes back to Request first, the one operation that accepts every other
            // field.
            _operation = CapabilityRequestOperation.Request;
            _addExisting = false;
            // The property setters used here have no checks, so assigning null through them cannot
            // throw during a reset.
            this.AddVmInfo = null;
            _hostIdType = null;
            _hostId = null;
            this.RequestorId = null;
            this.AcquisitionId = null;
            this.EnterpriseId = null;
            this.ForceResponse = null;
            _correlationId = null;
            _forceIncludeUuid = null;
            _humanBorrowReqedDuration = null;
            _includeVendorDict = null;
            _oneTimeActivation = null;
            _secServedCachedId = null;
            _secServedNonCached = null;
            _requestAllFeatures = null;
            _renewGranularity = ExpirationValidationIntervalEnum.ELVAVEL_EVI_DAY;
            // Unknown lets ServerInstance fall back to Default again unless a served buffer is
            // requested.
            _serviceInstance = LicenseServerInstance.Unknown;
            // Fresh collections are created instead of cleared, so references handed out earlier
            // keep their old contents.
            _rights = new RightsIdCollection();
            _desiredFeatures = new FeatureDataCollection();
            _vendorDict = new Dictionary<string, object>();
            _featureSelectors = new Dictionary<string, object>();
            _auxHostIds = new List<KeyValuePair<HostIdEnum, string>>();
            _includeVendorDictKeys = new List<string>();
        }

        private CapabilityRequestOperation _operation;

        /// <summary>
        /// Sets or gets the capability request operation.
        /// </summary>
        public CapabilityRequestOperation Operation
        {
            get
            {
                return _operation;
            }

            set
            {
                // Validate property values support the specified operation
                if ((value == CapabilityRequestOperation.Undo && _desiredFeatures.Count > 0) ||
                   (value == CapabilityRequestOperation.Report && _rights.Count > 0) ||
                   (value == CapabilityRequestOperation.Preview && (_oneTimeActivation == true || !string.IsNullOrEmpty(_correlationId))) ||
                   (value != CapabilityRequestOperation.Preview && _requestAllFeatures == true) ||
                   (value != CapabilityRequestOperation.Request && (_secServedCachedId == true || _secServedNonCached == true)) ||
                   (value != CapabilityRequestOperation.Request && value != CapabilityRequestOperation.Preview && _featureSelectors.Count > 0))
                {
                    PublicLicensingException ex = new PublicLicensingException(InvalidRequestFieldError);
                    throw ex;
                }

                // Validate partial fulfillment supported if report or undo
                if (value == CapabilityRequestOperation.Report && _desiredFeatures.Count > 0)
                {
                    foreach (FeatureData feature in _desiredFeatures)
                    {
                        if (feature.DesiredFeatureOptions != null && feature.DesiredFeatureOptions.PartialFulfillment)
                        {
                            PublicLicensingException ex = new PublicLicensingException(InvalidRequestFieldError);
                            throw ex;
                        }
                    }
                }

                // Rights IDs that ask for partial fulfillment are allowed only with Request.
                if ((value != CapabilityRequestOperation.Request) && _rights.Count > 0)
                {
                    foreach (RightsIdData rightsId in _rights)
                    {
                        if (rightsId.RightsIdOptions != null && rightsId.RightsIdOptions.PartialFulfillment)
                        {
                            PublicLicensingException ex = new PublicLicensingException(InvalidRequestFieldError);
                            throw ex;
                        }
                    }
                }

                // The operation is stored only after every check passes, so a rejected value
                // leaves the old one in place.
                _operation = value;
            }
        }

        /// <summary>
        /// Sets the desired or rights IDs, even those not meant to be fulfilled by the license server but included in the request.
        /// </summary>
        /// <param name="rightsId">The Rights ID.</param>
        /// <param name="copies">The count to request.</param>
        public void AddRightsId(string rightsId, int copies)
        {
            // This overload rejects only Report, while the RightsIdData overload rejects every
            // operation but Request.
            if (_operation == CapabilityRequestOperation.Report)
            {
                PublicLicensingException ex = new PublicLicensingException(InvalidRequestFieldError);
                throw ex;
            }

            // Duplicates are not checked, so the same rights ID added twice is sent twice.
            _rights.Add(new RightsIdData(rightsId, copies));
        }

        /// <summary>
        /// Sets the desired or rights IDs, even those not meant to be fulfilled by the licensing server but included in the request.
        /// </summary>
        /// <param name="rightsIdData">The rights IDs.</param>
        public void AddRightsId(RightsIdData rightsIdData)
        {
            if (_operation != CapabilityRequestOperation.Request)
            {
                PublicLicensingException ex = new PublicLicensingException(InvalidRequestFieldError);
                throw ex;
            }

            _rights.Add(rightsIdData);
        }

        /// <summary>
        /// Gets the desired Rights IDs, even those not meant to be fulfilled by the license server but included in the request.
        /// </summary>
        public RightsIdCollection Rights
        {
            get
            {
                return _rights;
            }
        }

        /// <summary>
        /// Requests the optional desired features.
        /// </summary>
        /// <param name="featureData">The data associated with the feature.</param>
        public void AddDesiredFeature(FeatureData featureData)
        {
            // Undo never takes desired features; the Operation setter checks the same rule in the
            // other order.
            if (_operation == CapabilityRequestOperation.Undo)
            {
                PublicLicensingException ex = new PublicLicensingException(InvalidRequestFieldError);
                throw ex;
            }

            if (_operation == CapabilityRequestOperation.Report && featureData.DesiredFeatureOptions != null && featureData.DesiredFeatureOptions.PartialFulfillment)
            {
                PublicLicensingException ex = new PublicLicensingException(InvalidRequestFieldError);
                throw ex;
            }

            // Preview with RequestAllFeatures already on excludes an explicit feature list.
            if (_operation == CapabilityRequestOperation.Preview && _requestAllFeatures == true)
            {
                PublicLicensingException ex = new PublicLicensingException(InvalidRequestFieldError);
                throw ex;
            }

            _desiredFeatures.Add(featureData);
        }

        /// <summary>
        /// Gets the desired feature collection.
        /// </summary>
        public FeatureDataCollection DesiredFeatures
        {
            get
            {
                return _desiredFeatures;
            }
        }

        /// <summary>
        /// Gets the optional vendor dictionary.
        /// </summary>
        public Dictionary<string, object> VendorDictionary
        {
            get
            {
                return _vendorDict;
            }
        }

        /// <summary>
        /// Add an item to the vendor dictionary.
        /// </summary>
        /// <param name="key">The name of the vendor dictionary item.</param>
        /// <param name="data>The vendor dictionary item to add.</param>
        public void AddVendorDictionaryItem(string key, string data)
        {
            // Dictionary.Add throws on a duplicate or null key; there is no replace.
            _vendorDict.Add(key, data);
        }

        /// <summary>
        /// Add an item to the vendor dictionary.
        /// </summary>
        /// <param name="key">The name of the vendor dictionary item.</param>
        /// <param name="data>The vendor dictionary item to add.</param>
        public void AddVendorDictionaryItem(string key, int data)
        {
            _vendorDict.Add(key, data);
        }

        /// <summary>
        /// Add an item to the feature selectors.
        /// </summary>
        /// <param name="key">The name of the feature selectors item.</param>
        /// <param name="data>The feature selectors item to add.</param>
        public void AddFeatureSelectorItem(string key, string data)
        {
            // Feature selectors are only allowed with Request or Preview, matching the check in
            // the Operation setter.
            if (_operation != CapabilityRequestOperation.Request && _operation != CapabilityRequestOperation.Preview)
            {
                PublicLicensingException ex = new PublicLicensingException(
                    InvalidRequestFieldError);
                throw ex;
            }

            _featureSelectors.Add(key, data);
        }

        /// <summary>
        /// Gets the feature selectors.
        /// </summary>
        public Dictionary<string, object> FeatureSelectors
        {
            get
            {
                return _featureSelectors;
            }
        }

        /// <summary>
        /// Adds an auxilliary host id to the activation attempt only, does not set the primary host id for a request only should be done for when affiliating with a cloned host id by passing previously bound volume id string.
        /// </summary>
        /// <param name="type">The auxiliary host id type.</param>
        /// <param name="id">The auxiliary host id.</param>
        public void AddAuxiliaryHostId(HostIdEnum type, string id)
        {
            // A null id is rejected here; the AuxiliaryHostIds getter also drops null values.
            if (id == null)
            {
                InvalidParameterException ex = new InvalidParameterException(Localizer.Localize("Null host id value parameter passed to AddAuxiliaryHostId"));
                throw ex;
            }

            // Only concrete host id types are taken; the placeholder types are refused.
            if (type == HostIdEnum.ELVAVEL_HOSTID_TYPE_UNKNOWN
                || type == HostIdEnum.ELVAVEL_HOSTID_TYPE_UNSUPPORTED
                || type == HostIdEnum.ELVAVEL_HOSTID_TYPE_ANY)
            {
                InvalidParameterException ex = new InvalidParameterException(Localizer.Localize("Invalid host id type parameter passed to AddAuxiliaryHostId"));
                throw ex;
            }

            _auxHostIds.Add(new KeyValuePair<HostIdEnum, string>(type, id));
        }

        /// <summary>
        /// Sets the host id type.
        /// </summary>
        /// <param name="type">The host id type.</param>
        /// <param name="id">The host id.</param
        internal void SetHostId(HostIdEnum type, string id)
        {
            // No validation is done here, unlike AddAuxiliaryHostId.
            _hostIdType = type;
            _hostId = id;
        }

        /// <summary>
        /// Gets or sets the correlation id.
        /// </summary>
        public string CorrelationId
        {
            get
            {
                return _correlationId;
            }

            set
            {
                // Clearing to null is always allowed; a non-null id is refused for Preview.
                if (value != null && _operation == CapabilityRequestOperation.Preview)
                {
                    PublicLicensingException ex = new PublicLicensingException(InvalidRequestFieldError);
                    throw ex;
                }

                _correlationId = value;
            }
        }

        /// <summary>
        /// Sets the correlation id to a new one to reactivate a previously activated borrow.
        /// </summary>
        /// <return>The correlation id.</return>
        public string SetCorrelationId()
        {
            // Goes through the property, so it throws under Preview; "D" gives the hyphenated
            // 36-character form.
            this.CorrelationId = Guid.NewGuid().ToString("D");
            return CorrelationId;
        }

        /// <summary>
        /// Gets and sets the flag to request the vendor dictionary be returned, true to request the vendor dictionary, false otherwise.
        /// </summary>
        public bool? IncludeVendorDictionary
        {
            get
            {
                return _includeVendorDict;
            }

            set
            {
                // The whole dictionary and a key list cannot both be requested; clear the keys
                // first.
                if (value == true && _includeVendorDictKeys.Count > 0)
                {
                    PublicLicensingException ex = new PublicLicensingException(
                        VendorDictionaryConflictError);
                    throw ex;
                }

                _includeVendorDict = value;
            }
        }

        /// <summary>
        /// Sets or gets the vendor dictionary item key names that should be included in the response.
        /// </summary>
        public List<string> IncludeVendorDictionaryByKey
        {
            get
            {
                // Returns a copy, so changing the returned list does not change the request.
                return new List<string>(_includeVendorDictKeys);
            }

            set
            {
                if (value == null || value.Count == 0)
                {
                    // Null or empty clears the keys but leaves the include-all flag unchanged.
                    _includeVendorDictKeys.Clear();
                }
                else
                {
                    // A non-empty key list turns the include-all flag off, which the
                    // IncludeVendorDictionary setter would not allow the other way round.
                    _includeVendorDict = false;
                    _includeVendorDictKeys = new List<string>(value);
                }
            }
        }

        /// <summary>
        /// Sets and gets the existing borrow interval in seconds.  Leave null in order to return the available features
        /// to be borrowed up to the maximum allowed by the server.
        /// </summary>
        public uint? BorrowInterval
        {
            get
            {
                return _humanBorrowReqedDuration;
            }

            set
            {
                // A borrow interval cannot be set together with one-time activation.
                if (value != null && _oneTimeActivation == true)
                {
                    PublicLicensingException ex = new PublicLicensingException(
                        InvalidRequestFieldError);
                    throw ex;
                }

                _humanBorrowReqedDuration = value;
            }
        }

        /// <summary>
        /// Sets or gets the borrow granularity.
        /// </summary>
        public ExpirationValidationIntervalEnum? BorrowGranularity
        {
            get
            {
                return _renewGranularity;
            }

            set
            {
                // With one-time activation on, the granularity may only be DAY or null.
                if (value != null && value != ExpirationValidationIntervalEnum.ELVAVEL_EVI_DAY && _oneTimeActivation == true)
                {
                    PublicLicensingException ex = new PublicLicensingException(
                        InvalidRequestFieldError);
                    throw ex;
                }

                _renewGranularity = value;
            }
        }

        /// <summary>
        /// Gets the license service instance to use.
        /// </summary>
        public LicenseServerInstance ServerInstance
        {
            get
            {
                // Unknown is reported as Default unless a served buffer is requested, in which
                // case Unknown is returned as is.
                if (_secServedCachedId != true && _serviceInstance == LicenseServerInstance.Unknown)
                {
                    return LicenseServerInstance.Default;
                }

                return _serviceInstance;
            }
        }

        /// <summary>
        /// Sets or gets a value indicating whether to request a one-time activation.
        /// </summary>
        public bool? OneTimeActivation
        {
            get
            {
                return _oneTimeActivation;
            }

            set
            {
                if (value == true)
                {
                    // One-time activation is refused for Preview, with a borrow interval, or with
                    // a granularity other than DAY.
                    if (_operation == CapabilityRequestOperation.Preview || _humanBorrowReqedDuration != null || (_renewGranularity != null && _renewGranularity != ExpirationValidationIntervalEnum.ELVAVEL_EVI_DAY))
                    {
                        PublicLicensingException ex = new PublicLicensingException(
                                InvalidRequestFieldError);
                        throw ex;
                    }
                }

                _oneTimeActivation = value;
            }
        }

        /// <summary>
        /// Gets or sets the flag to request a served buffer, true if so, false otherwise.
        /// </summary>
        public bool? ServedBuffer
        {
            get
            {
                return _secServedCachedId;
            }

            set
            {
                if (value == true)
                {
                    // Relies on enum order: any instance above Unknown blocks a served buffer, as
                    // does ForceIncludeUuid.
                    if (_operation != CapabilityRequestOperation.Request || _forceIncludeUuid == true || _serviceInstance > LicenseServerInstance.Unknown)
                    {
                        PublicLicensingException ex = new PublicLicensingException(
                            InvalidRequestFieldError);
                        throw ex;
                    }
                }

                _secServedCachedId = value;
            }
        }

        /// <summary>
        /// Gets or sets the flag to request an incremental update, true if so, false otherwise.
        /// </summary>
        public bool? Incremental
        {
            get
            {
                return _secServedNonCached;
            }

            set
            {
                if (value == true && _operation != CapabilityRequestOperation.Request)
                {
                    PublicLicensingException ex = new PublicLicensingException(
                        InvalidRequestFieldError);
                    throw ex;
                }

                _secServedNonCached = value;
            }
        }

        /// <summary>
        /// Sets or gets a value indicating whether to request all available features.
        /// </summary>
        public bool? RequestAllFeatures
        {
            get
            {
                return _requestAllFeatures;
            }

            set
            {
                if (value == true)
                {
                    // Only valid for Preview with no features listed yet.
                    if (_operation != CapabilityRequestOperation.Preview || _desiredFeatures.Count > 0)
                    {
                        PublicLicensingException ex = new PublicLicensingException(
                            InvalidRequestFieldError);
                        throw ex;
                    }
                }

                _requestAllFeatures = value;
            }
        }

        /// <summary>
        /// Gets a vector of any requested auxiliary host IDs.
        /// </summary>
        public List<KeyValuePair<HostIdEnum, string>> AuxiliaryHostIds
        {
            get
            {
                // Index moves only when nothing is removed, so consecutive invalid entries are all
                // dropped.
                for (int i = 0; i < _auxHostIds.Count;)
                {
                    if (_auxHostIds[i].Key == HostIdEnum.ELVAVEL_HOSTID_TYPE_ANY
                        || _auxHostIds[i].Key == HostIdEnum.ELVAVEL_HOSTID_TYPE_UNKNOWN
                        || _auxHostIds[i].Key == HostIdEnum.ELVAVEL_HOSTID_TYPE_UNSUPPORTED ||
                        null == _auxHostIds[i].Value)
                    {
                        _auxHostIds.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }

                // Returns the live list after cleaning it, so callers can change the stored host
                // ids.
                return _auxHostIds;
            }
        }

        /// <summary>
        /// Gets or sets the flag to add the existing licenses/entitlements.
        /// </summary>
        [Obsolete("AddExistingFeatures is deprecated.  To renew existing features, use Incremental instead.")]
        public bool AddExistingFeatures
        {
            get
            {
                return _addExisting;
            }

            set
            {
                _addExisting = value;
            }
        }

        /// <summary>
        /// Gets the host id type value.
        /// </summary>
        public HostIdEnum? HostIdType
        {
            get
            {
                return _hostIdType;
            }
        }

        /// <summary>
        /// Gets the host id to use.
        /// </summary>
        public string HostId
        {
            get
            {
                return _hostId;
            }
        }

        /// <summary>
        /// Gets or sets the requestor id.
        /// </summary>
        public string RequestorId
        {
            get
            {
                return _requestorId;
            }

            set
            {
                _requestorId = value;
            }
        }

        /// <summary>
        /// Gets or sets the acquisition order id.
        /// </summary>
        public string AcquisitionId
        {
            get
            {
                return _acquisitionId;
            }

            set
            {
                _acquisitionId = value;
            }
        }

        /// <summary>
        /// Gets or sets the enterprise id.
        /// </summary>
        public string EnterpriseId
        {
            get
            {
                return _enterpriseId;
            }

            set
            {
                _enterpriseId = value;
            }
        }

        /// <summary>
        /// Gets or sets the flag to force a response.
        /// </summary>
        public bool? ForceResponse
        {
            get
            {
                return _forceResponse;
            }

            set
            {
                _forceResponse = value;
            }
        }

        /// <summary>
        /// Gets or sets the flag to force including the UUID in the response.
        /// </summary>
        public bool? ForceIncludeUuid
        {
            get
            {
                return _forceIncludeUuid;
            }

            set
            {
                // Any value, even null or false, is refused while a served buffer is on.
                if (_secServedCachedId == true)
                {
                    PublicLicensingException ex = new PublicLicensingException(
                        InvalidRequestFieldError);
                    throw ex;
                }

                _forceIncludeUuid = value;
            }
        }

        /// <summary>
        /// Gets or sets the flag to add the VM information.
        /// </summary>
        public bool? AddVmInfo
        {
            get
            {
                return _addVmInfo;
            }

            set
            {
                _addVmInfo = value;
            }
        }
    }
}
