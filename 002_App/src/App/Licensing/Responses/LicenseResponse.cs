/*
 * Reads a license response buffer through the native store and exposes its fields: message type,
 * server URIs and name, statuses, features, virtual-machine data, vendor dictionary, host ids,
 * served time and several flags. The constructor takes the message type from the configuration,
 * then creates a LicenseResponseHandle over the buffer and error transport, and every later query
 * uses that handle. Most properties call the store again on each access; only the server URI pair
 * and the status list are read once and kept in fields. Dictionary and list results arrive as
 * native pointers, which are wrapped and copied into managed objects before their wrappers are
 * disposed.
 */
using System;
using System.Collections.Generic;
using App.Licensing.Core;
using VelriVia;

namespace App.Licensing.Responses
{
    internal sealed class LicenseResponse : LicenseContextBase, ICapabilityResponse, IVirtualMachineInformation, IHostIdCollection, IDisposable
    {
        /// <summary>
        /// S returns the cached status list, so it shares Status's one-time read; Y builds a fresh
        /// feature collection on each call.
        /// </summary>
        public List<IResponseStatus> S() => Status;
        public IFeatureCollection Y() => FeatureCollection;

        /// <summary>
        /// _Type starts as unknown and is set in Initialize from the raw buffer.
        /// </summary>
        private MessageTypeEnum _Type = MessageTypeEnum.ELVAVEL_MESSAGE_TYPE_UNKNOWN;
        private string _ServerURI;
        private string _BackupServerURI;
        /// <summary>
        /// One flag guards both URI fields because one store call fills them together.
        /// </summary>
        private bool _BackupServerURIRead;
        /// <summary>
        /// _Status stays null until Status is first read, then holds the list for the life of the
        /// object.
        /// </summary>
        private List<IResponseStatus> _Status;

        internal LicenseResponse(IProductContext context, TransportHandle errors, Byte[] buffer) : base(context)
        {
            Initialize(errors, buffer);
        }

        private void Initialize(TransportHandle errors, Byte[] buffer)
        {
            // The type is read from the buffer through the configuration before the native handle
            // exists, so Type never touches the store.
            _Type = GetConfiguration().MessageType(buffer);
            SetHandle(new LicenseResponseHandle(GetContext(), errors, buffer));
        }

        protected override void DisposeCore(bool disposing)
        {
            base.DisposeCore(disposing);
        }

        private void ReadServerURIs()
        {
            // The flag is set only after Invoke returns, so if Invoke throws, the next access to
            // either URI tries the store again.
            if (_BackupServerURIRead) { return; }

            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(ReadServerURIsInternal), this);

            _BackupServerURIRead = true;
        }

        public MessageTypeEnum Type => _Type;

        public string ServerURI
        {
            get
            {
                ReadServerURIs();
                return _ServerURI;
            }
        }

        public string BackupServerURI
        {
            get
            {
                ReadServerURIs();
                return _BackupServerURI;
            }
        }

        /// <summary>
        /// ServerName and the other expression-bodied properties query the store on every access.
        /// </summary>
        public string ServerName => GetDispatcher().Invoke(new ErrorDispatcher.StringCall(ServerNameInternal), this);

        public List<IResponseStatus> Status
        {
            get
            {
                // Once built, the same list instance is returned on every call, so changes a
                // caller makes to it are seen by later callers.
                if (_Status != null)
                {
                    return _Status;
                }

                _Status = new List<IResponseStatus>();

                // Example: a count of 2 reads indices 0 and 1, and an entry whose details text is
                // empty is stored with null details.
                var statusCount = StatusCollectionSize;

                for (UInt32 statusIndex = 0; statusIndex < statusCount; statusIndex++)
                {
                    GetStore().GetStatusInformation((IntPtr)GetHandle(), statusIndex, out Int32 statusCode, out String statusDetails, out Int32 statusType, (IntPtr)GetDispatcher().GetErrorReport());

                    _Status.Add(new ResponseStatus(String.IsNullOrEmpty(statusDetails) ? null : statusDetails, (MessageStatusCode)statusCode, (MessageStatusType)statusType));
                }

                return _Status;
            }
        }

        public ReadOnlyDictionary VirtualMachineInfo
        {
            get
            {
                // The pointer is wrapped by the non-owning DictionaryHandle constructor, so
                // disposing the wrapper below does not release the native dictionary through this
                // handle.
                IntPtr handle = GetDispatcher().Invoke(new ErrorDispatcher.IntPtrCall(VirtualMachineInfoInternal), this);

                var dictionary = new DictionaryHandle(GetContext(), handle);

                // An invalid pointer yields a ReadOnlyDictionary constructed with null rather than
                // an exception.
                if (dictionary.IsInvalid) { return new ReadOnlyDictionary(null); };

                using (var dict = new DictionaryWrapper(GetContext(), dictionary))
                {
                    // The entries are copied into a managed Dictionary before the using block
                    // disposes the wrapper.
                    return dict.ToReadOnlyDictionary();
                }
            }
        }

        public ReadOnlyDictionary VendorDictionary
        {
            get
            {
                // Follows the same steps as VirtualMachineInfo, using the vendor dictionary
                // pointer.
                IntPtr handle = GetDispatcher().Invoke(new ErrorDispatcher.IntPtrCall(VendorDictionaryInternal), this);

                var dictionary = new DictionaryHandle(GetContext(), handle);

                if (dictionary.IsInvalid) { return new ReadOnlyDictionary(null); };

                using (var dict = new DictionaryWrapper(GetContext(), dictionary))
                {
                    return dict.ToReadOnlyDictionary();
                }
            }
        }

        public IFeatureCollection FeatureCollection
        {
            get
            {
                FeatureList fc = null;
                IntPtr featuresHandle = IntPtr.Zero;
                var processFeaturesInternal = new ErrorDispatcher.BoolCall(delegate
                {
                    return FeaturesInternal(out featuresHandle);
                });

                // featuresHandle starts as IntPtr.Zero and is passed on as the store leaves it.
                GetDispatcher().Invoke(processFeaturesInternal, this);

                // All features are created and collected inside the using block, so every item is
                // read before the enumerable is disposed. Each item goes to LicenseFeature.Create
                // with false as its second argument.
                using (var featureCollectionHandle = new HandleEnumerable(GetContext(), new ListHandle(GetContext(), featuresHandle)))
                {
                    var features = new List<IFeature>();
                    foreach (IntPtr item in featureCollectionHandle)
                    {
                        features.Add(LicenseFeature.Create(GetContext(), false, item));
                    }
                    fc = new FeatureList(features);
                }

                return fc;
            }
        }

        /// <summary>
        /// The store's uint is cast to MachineTypeEnum as it is.
        /// </summary>
        public MachineTypeEnum VirtualMachineType => (MachineTypeEnum)GetDispatcher().Invoke(new ErrorDispatcher.UIntCall(VirtualMachineTypeInternal), this);

        public Byte[] UUID
        {
            get
            {
                Byte[] buffer = null;

                if (GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return UuidInternal(out buffer); }), this))
                {
                    // A null or zero-length buffer is reported as null, as is a failed call, so
                    // callers only need to test for null.
                    return buffer is null || buffer.Length == 0 ? null : buffer;
                }

                return null;
            }
        }

        public String CorrelationId => GetDispatcher().Invoke(new ErrorDispatcher.StringCall(CorrelationIdInternal), this);

        public KeyValuePair<HostIdEnum, String> ServerId
        {
            get
            {
                IntPtr handle = IntPtr.Zero;

                try
                {
                    GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return ServerIdInternal(out handle); }), this);
                }
                catch (PublicLicensingException ex)
                {
                    // Only the item-not-found code becomes an (unknown, null) pair; every other
                    // licensing exception is rethrown.
                    if ((int)ErrorCode.FLXERR_ITEM_NOT_FOUND == ex.Code)
                    {
                        return new KeyValuePair<HostIdEnum, String>(HostIdEnum.ELVAVEL_HOSTID_TYPE_UNKNOWN, null);
                    }
                    throw;
                }

                // Both the type and the text are read from the same host-id pointer obtained
                // above.
                var hostIdType = (HostIdEnum)GetDispatcher().Invoke(new ErrorDispatcher.UIntCall(delegate { return HostIdTypeInternal(handle); }), this);
                String serverId = GetDispatcher().Invoke(new ErrorDispatcher.StringCall(delegate { return HostIdStringInternal(handle); }), this);

                return new KeyValuePair<HostIdEnum, String>(hostIdType, serverId);
            }
        }

        public DateTime? ServedTime
        {
            get
            {
                DateTime? servedTime = null;

                var returnValue = new UintPair();

                try
                {
                    GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return ServedTimeInternal(ref returnValue); }), this);
                }
                catch (PublicLicensingException ex)
                {
                    // One exception code is tolerated and leaves the pair at zero, which yields
                    // null; any other code is rethrown.
                    if (0x70000035 != ex.Code)
                    {
                        throw;
                    }
                }

                // A pair with both fields zero, whether set by the store or left unset, means no
                // served time; any other pair is converted by UnixTimeConverter.
                if (returnValue.second != 0 || returnValue.first != 0)
                {
                    servedTime = UnixTimeConverter.ToDateTime(returnValue);
                }
                return servedTime;
            }
        }

        /// <summary>
        /// Status reads this once, when it builds the cache. It is 0 if the store leaves it unset,
        /// which gives an empty list.
        /// </summary>
        private UInt32 StatusCollectionSize
        {
            get
            {
                UInt32 returnValue = 0;

                GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return StatusCollectionSizeInternal(out returnValue); }), this);

                return returnValue;
            }
        }

        public uint RenewInterval => GetDispatcher().Invoke(new ErrorDispatcher.UIntCall(RenewIntervalInternal), this);

        public Dictionary<HostIdEnum, List<String>> HostIds
        {
            get
            {
                IntPtr handle = GetDispatcher().Invoke(new ErrorDispatcher.IntPtrCall(HostIdsInternal), this);

                // DictionaryConverter turns the native host-id map into host-id types, each mapped
                // to a list of strings.
                return DictionaryConverter.ToHostIdMap(GetContext(), handle);
            }
        }

        public bool IsPreview => GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(IsPreviewInternal), this);

        public bool ConfirmationRequestNeeded => GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(ConfirmationRequestNeededInternal), this);

        public bool CloneSuspect => GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(CloneSuspectInternal), this);

        /// <summary>
        /// The store's int is cast straight to LicenseServerInstance.
        /// </summary>
        public LicenseServerInstance ServerInstance => (LicenseServerInstance)GetDispatcher().Invoke(new ErrorDispatcher.IntCall(ServerInstanceInternal), this);

        private bool ReadServerURIsInternal()
        {
            // Both URI fields are written directly through out parameters, which is why
            // ReadServerURIs needs only one call.
            return GetStore().GetServerUris((IntPtr)GetHandle(), out _ServerURI, out _BackupServerURI, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private string ServerNameInternal()
        {
            return GetStore().GetServerName((IntPtr)GetHandle());
        }

        private IntPtr VirtualMachineInfoInternal()
        {
            return GetStore().GetVirtualMachineInfo((IntPtr)GetHandle());
        }

        private IntPtr VendorDictionaryInternal()
        {
            return GetStore().GetVendorDictionary((IntPtr)GetHandle());
        }

        private bool FeaturesInternal(out IntPtr handle)
        {
            return GetStore().GetFeatures((IntPtr)GetHandle(), out handle, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private uint VirtualMachineTypeInternal()
        {
            return GetStore().GetVirtualMachineType((IntPtr)GetHandle());
        }

        private Boolean UuidInternal(out Byte[] buffer)
        {
            return GetStore().GetUuid((IntPtr)GetHandle(), out buffer, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private String CorrelationIdInternal()
        {
            return GetStore().GetCorrelationId((IntPtr)GetHandle());
        }

        private uint HostIdTypeInternal(IntPtr hostIdHandle)
        {
            return GetStore().GetHostIdType(hostIdHandle);
        }

        private String HostIdStringInternal(IntPtr hostIdHandle)
        {
            return GetStore().GetHostIdString(hostIdHandle);
        }

        private Boolean ServerIdInternal(out IntPtr hostIdHandle)
        {
            return GetStore().GetServerId((IntPtr)GetHandle(), out hostIdHandle, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private Boolean ServedTimeInternal(ref UintPair servedTime)
        {
            // The store's first out value lands in the pair's second field and its second out
            // value in first; ServedTime reads the pair in that arrangement.
            return GetStore().GetServedTime((IntPtr)GetHandle(), out servedTime.second, out servedTime.first, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private Boolean StatusCollectionSizeInternal(out UInt32 size)
        {
            return GetStore().GetStatusCount((IntPtr)GetHandle(), out size, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private uint RenewIntervalInternal()
        {
            return GetStore().GetRenewInterval((IntPtr)GetHandle());
        }

        private IntPtr HostIdsInternal()
        {
            return GetStore().GetHostIds((IntPtr)GetHandle());
        }

        private bool IsPreviewInternal()
        {
            return GetStore().IsPreview((IntPtr)GetHandle());
        }

        private bool ConfirmationRequestNeededInternal()
        {
            return GetStore().IsConfirmationRequestNeeded((IntPtr)GetHandle());
        }

        private bool CloneSuspectInternal()
        {
            return GetStore().IsCloneSuspect((IntPtr)GetHandle());
        }

        private int ServerInstanceInternal()
        {
            return GetStore().GetServerInstance((IntPtr)GetHandle());
        }
    }
}
