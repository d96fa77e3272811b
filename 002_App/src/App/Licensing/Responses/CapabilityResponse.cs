namespace App.Licensing.Responses
{
    using System;
    using System.Collections.Generic;
    using VelriVia;

    /// <summary>
    /// Capability response .NET implementation.
    /// </summary>
    internal sealed class CapabilityResponse : ICapabilityResponse, IVirtualMachineInformation, IHostIdCollection
    {
        public List<IResponseStatus> S() => Status;
        public IFeatureCollection Y() => FeatureCollection;

        private readonly MessageTypeEnum _messageType;
        private readonly IFeatureCollection _featurecollection;
        private readonly uint _renewInterval;
        private readonly List<IResponseStatus> _status;
        private readonly byte[] _uuid;
        private readonly string _correlationId;
        private readonly bool _preview;
        private readonly bool _confirmationRequested;
        private readonly bool _cloneSuspect;
        private readonly LicenseServerInstance _serviceInstance;
        /// <summary>
        /// Defaults stay only until the constructor overwrites them with the handle's values, which
        /// may be null.
        /// </summary>
        private readonly string _serverName= string.Empty;
        private readonly string _uri = string.Empty;
        /// <summary>
        /// Placeholder server id of type Unknown with a null value; the constructor always replaces
        /// it.
        /// </summary>
        private readonly KeyValuePair<HostIdEnum, string> _serverHostId = new KeyValuePair<HostIdEnum, string>(HostIdEnum.ELVAVEL_HOSTID_TYPE_UNKNOWN, null);
        private readonly DateTime? _servedTime;
        private readonly ReadOnlyDictionary _vendorDictionary;
        private readonly ReadOnlyDictionary _vmInfo;
        private readonly MachineTypeEnum _vmType;
        private readonly string _backupUri;
        private readonly Dictionary<HostIdEnum, List<string>> _hostIds;

        /// <summary>
        /// Initializes a new instance of the CapabilityResponse class.
        /// </summary>
        /// <param name="rspHandle">The response handle.</param>
        public CapabilityResponse(LicenseResponse rspHandle)
        {
            // Every value is read once from the handle, so later changes to the handle are not
            // seen here.
            _messageType = rspHandle.Type;
            _featurecollection = rspHandle.FeatureCollection;
            _renewInterval = rspHandle.RenewInterval;
            _serverName = rspHandle.ServerName;
            _uri = rspHandle.ServerURI;
            _status = rspHandle.Status;
            // The array reference is kept, not copied, and the getter returns that same array.
            _uuid = rspHandle.UUID;
            _correlationId = rspHandle.CorrelationId;
            _preview = rspHandle.IsPreview;
            _confirmationRequested = rspHandle.ConfirmationRequestNeeded;
            _cloneSuspect = rspHandle.CloneSuspect;
            _serviceInstance = rspHandle.ServerInstance;
            _vendorDictionary = rspHandle.VendorDictionary;
            _vmInfo = rspHandle.VirtualMachineInfo;
            _vmType = rspHandle.VirtualMachineType;
            _backupUri = rspHandle.BackupServerURI;
            // The host id dictionary is shared with the caller, who can change it.
            _hostIds = rspHandle.HostIds;

            // The server identity comes as a pair of host id type and id string.
            _serverHostId = rspHandle.ServerId;
            _servedTime = rspHandle.ServedTime;
        }

        /// <summary>
        /// Gets the return message type.
        /// </summary>
        public MessageTypeEnum Type
        {
            get
            {
                return _messageType;
            }
        }

        /// <summary>
        /// Gets the license recommended renewal interval.
        /// </summary>
        public uint RenewInterval
        {
            get
            {
                return _renewInterval;
            }
        }

        /// <summary>
        /// Gets the license server name.
        /// </summary>
        public string ServerName
        {
            get
            {
                return _serverName;
            }
        }

        /// <summary>
        /// Gets the license server uri.
        /// </summary>
        public string ServerURI
        {
            get
            {
                return _uri;
            }
        }

        /// <summary>
        /// Gets the backup license server uri.
        /// </summary>
        public string BackupServerURI
        {
            get
            {
                return _backupUri;
            }
        }

        /// <summary>
        /// Gets the status collection.
        /// </summary>
        public List<IResponseStatus> Status
        {
            get
            {
                return _status;
            }
        }

        /// <summary>
        /// Gets the UUID.
        /// </summary>
        public byte[] UUID
        {
            get
            {
                return _uuid;
            }
        }

        /// <summary>
        /// Gets the correlation id.
        /// </summary>
        public string CorrelationId
        {
            get
            {
                return _correlationId;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the lease was a preview rather than being registered on the license server.
        /// </summary>
        public bool IsPreview
        {
            get
            {
                return _preview;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the lease activation needs confirmation.
        /// </summary>
        public bool ConfirmationRequestNeeded
        {
            get
            {
                return _confirmationRequested;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the lease was suspected of being cloned.
        /// </summary>
        public bool CloneSuspect
        {
            get
            {
                return _cloneSuspect;
            }
        }

        /// <summary>
        /// Gets the current license server instance.
        /// </summary>
        public LicenseServerInstance ServerInstance
        {
            get
            {
                return _serviceInstance;
            }
        }

        /// <summary>
        /// Gets the license service instance uuid/ID, in host type.
        /// </summary>
        public KeyValuePair<HostIdEnum, string> ServerId
        {
            get
            {
                return _serverHostId;
            }
        }

        /// <summary>
        /// Gets the server time at which the request was serviced.
        /// </summary>
        public DateTime? ServedTime
        {
            get
            {
                return _servedTime;
            }
        }

        /// <summary>
        /// Gets the license service requested client system virtual machine type.
        /// </summary>
        public MachineTypeEnum VirtualMachineType
        {
            get
            {
                return _vmType;
            }
        }

        /// <summary>
        /// Gets the license service requested client system virtual machine information.
        /// </summary>
        public ReadOnlyDictionary VirtualMachineInfo
        {
            get
            {
                return _vmInfo;
            }
        }

        /// <summary>
        /// Gets the vendor-provided, client defined information.
        /// </summary>
        public ReadOnlyDictionary VendorDictionary
        {
            get
            {
                return _vendorDictionary;
            }
        }

        /// <summary>
        /// Gets the feature collection.
        /// </summary>
        public IFeatureCollection FeatureCollection
        {
            get
            {
                return _featurecollection;
            }
        }

        /// <summary>
        /// Gets the host ids of the license server.
		/// </summary>
        public Dictionary<HostIdEnum, List<string>> HostIds
        {
            get
            {
                return _hostIds;
            }
        }
    }
}
