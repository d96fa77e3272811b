/*
 * Tracks the licenses a product has acquired and registers the license sources they are drawn
 * from. Most members forward to the product context's host context, cache, settings or factories,
 * and native cache calls are wrapped in the context state's Invoke. License acquisition builds
 * License objects. A list of licenses is kept under a lock on the list itself. Source registration
 * goes to a LicenseSourceCollection that ResetSources drops and EnsureLicenseSources rebuilds on
 * demand. The host id chosen through SetHostId is shared state that flows into capability and
 * information message options and into short code request and response handling. Dispose returns
 * licenses by resetting sources and disposes every short code environment created here.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using App.Licensing;
using App.Licensing.Core;
using App.Licensing.Responses;
using App.Licensing.Storage;
using VelriVia;
using LicenseSources;

namespace LicenseClient
{
    /// <summary>
    /// Each implemented interface exposes one facet of the same object, so all facets share one
    /// context, one license list and one host id selection.
    /// </summary>
    class LicenseManager : ILicenseManager, ILicenseAcquisition, ILicenseSourceCollection, IWindbackDetection, ITrialLicenses, ICapabilities, IFeatures, ILicenseSourceProperties, IServerUpdateInformation, IDeviceInformation, IHostInformation, IHostIdCollection, IVirtualMachineInformation, IShortCode, IDisposable
    {
        /// <summary>
        /// Same as calling the parameterless AddTrustedStorageLicenseSource, which registers the
        /// default trusted storage source through the collection.
        /// </summary>
        public void y() => AddTrustedStorageLicenseSource();
        /// <summary>
        /// Writes through the HostName property, so the value lands in the host context rather than
        /// in a field here.
        /// </summary>
        public void B(string hostName) { HostName = hostName; }
        public void b(string hostType) { HostType = hostType; }
        /// <summary>
        /// Reads ClockWindbackDetected, which queries the license context on every call instead of
        /// caching a result.
        /// </summary>
        public bool I() => ClockWindbackDetected;

        /// <summary>
        /// Localized once when the type is initialized and reused by every acquisition that rejects
        /// an empty name or version.
        /// </summary>
        static readonly string InvalidNameMessage = Localizer.Localize("License name and version must not be null or empty.");
        /// <summary>
        /// Guarded by locking this list object in AddLicense, RemoveLicense, both Licenses
        /// overloads and ReturnInvalidLicenses.
        /// </summary>
        readonly LicenseList licenses = new LicenseList();
        readonly IProductContext context;
        /// <summary>
        /// Not readonly because ResetSources sets it to null and EnsureLicenseSources creates a new
        /// collection on the next access.
        /// </summary>
        LicenseSourceCollection licenseSources;
        /// <summary>
        /// hostNameValue is reached only through GetHostNameValue and SetHostNameValue and is
        /// separate from the HostName property. hostId holds the exact value matched by SetHostId.
        /// </summary>
        string hostNameValue, hostId;
        /// <summary>
        /// Null means no host id is selected. In that case the option builders skip SetHostId and
        /// the short code paths fall back to the host name setting or the ethernet type.
        /// </summary>
        HostIdEnum? hostIdType;
        /// <summary>
        /// Records every environment made by CreateShortCodeEnvironment so DisposeResources can
        /// dispose them. Access is guarded by locking the list itself.
        /// </summary>
        List<ShortCodeEnvironment> shortCodeEnvironments = new List<ShortCodeEnvironment>();

        LicenseManager() { }

        /// <summary>
        /// The source collection is created eagerly here. EnsureLicenseSources therefore only
        /// builds a new one after ResetSources has cleared the field.
        /// </summary>
        internal LicenseManager(IProductContext productContext)
        {
            context = productContext;
            licenseSources = new LicenseSourceCollection(productContext);
        }
        internal string GetHostNameValue()
        {
            return hostNameValue;
        }
        internal void SetHostNameValue(string value)
        {
            hostNameValue = value;
        }

        /// <summary>
        /// Only exactly empty name or version strings are rejected, and they are rejected before
        /// any License is constructed. All public Acquire overloads end here with their defaults
        /// filled in.
        /// </summary>
        License AcquireLicense(string licenseName, string version, long count, string unused1, string unused2)
        {
            if (licenseName == string.Empty || version == string.Empty)
            {
                throw new InvalidParameterException(LicenseManager.InvalidNameMessage);
            }

            return new License(context, licenseName, version, count);
        }

        /// <summary>
        /// Forwards straight to the host context's feature information for the given name and
        /// version. Nothing is acquired and the license list is not touched.
        /// </summary>
        public IFeatureInformation AvailableAcquisitionCount(string name, string version)
        {
            return context.GetHostContext().GetFeatureInformation(name, version);
        }
        public ILicense Acquire(string licenseName, string version, long count)
        {
            return AcquireLicense(licenseName, version, count, null, null);
        }

        /// <summary>
        /// The count defaults to 1.
        /// </summary>
        public ILicense Acquire(string licenseName, string version)
        {
            return AcquireLicense(licenseName, version, 1, null, null);
        }

        /// <summary>
        /// Both defaults apply here: the version is License.DefaultVersion and the count is 1.
        /// </summary>
        public ILicense Acquire(string licenseName)
        {
            return AcquireLicense(licenseName, License.DefaultVersion, 1, null, null);
        }

        public ILicense Acquire(string licenseName, long count)
        {
            return AcquireLicense(licenseName, License.DefaultVersion, count, null, null);
        }

        /// <summary>
        /// Returning and releasing are decided by the license object itself. This manager neither
        /// changes its own list here nor checks that the license came from it.
        /// </summary>
        public bool Return(ILicense license)
        {
            return license.ReturnLicense();
        }

        public bool Release(ILicense license)
        {
            return license.ReleaseLicense();
        }

        internal LicenseList GetLicenseList()
        {
            return licenses;
        }
        /// <summary>
        /// Adds under the list lock so concurrent callers of Licenses or ReturnInvalidLicenses
        /// never see the list mid-change.
        /// </summary>
        public void AddLicense(License license)
        {
            lock (licenses)
            {
                licenses.Add(license);
            }
        }

        public void RemoveLicense(License license)
        {
            lock (licenses)
            {
                licenses.Remove(license);
            }
        }

        /// <summary>
        /// The copy is taken under the lock, so callers can enumerate the result while other
        /// threads add or remove licenses. Later changes are not reflected in it.
        /// </summary>
        public ReadOnlyCollection<ILicense> Licenses()
        {
            lock (licenses)
            {
                return new ReadOnlyCollection<ILicense>(licenses.Copy());
            }
        }

        /// <summary>
        /// Only the copy is made under the lock; filtering runs afterwards on the snapshot, keeping
        /// the lock short. Names are compared with ==, which is ordinal and case-sensitive, so
        /// "Draw" does not match "draw".
        /// </summary>
        public ReadOnlyCollection<ILicense> Licenses(string featureName)
        {
            Predicate<ILicense> filter = delegate (ILicense license)
            {
                return license.Name == featureName;
            };
            LicenseList snapshot = null;
            lock (licenses)
            {
                snapshot = licenses.Copy();
            }
            return new ReadOnlyCollection<ILicense>(snapshot.FindAll(filter));
        }

        /// <summary>
        /// Each call opens its own store session and disposes it before returning. The returned
        /// list is produced inside the session but outlives it.
        /// </summary>
        internal LicenseList ReadLicenses()
        {
            using (LicenseStoreSession session = new LicenseStoreSession(context))
            {
                return session.GetLicenses();
            }
        }

        internal LicenseList ReadLicensesByFeature(string featureName)
        {
            using (LicenseStoreSession session = new LicenseStoreSession(context))
            {
                return session.GetLicenses(featureName);
            }
        }

        /// <summary>
        /// Rebuilds the collection lazily after ResetSources or DisposeResources has set the field
        /// to null. Every AddXxxLicenseSource method goes through here, so registering a source
        /// after Reset works without extra setup.
        /// </summary>
        private LicenseSourceCollection EnsureLicenseSources()
        {
            if (licenseSources == null)
            {
                licenseSources = new LicenseSourceCollection(context);
            }
            return licenseSources;
        }

        internal LicenseSourceCollection GetSourceRegistry()
        {
            return EnsureLicenseSources();
        }
        internal ILicenseSourceCollection GetLicenseSources()
        {
            return GetSourceRegistry();
        }

        /// <summary>
        /// Order matters: all licenses are returned before their sources are cleared and disposed.
        /// The field is then nulled so that the next access through EnsureLicenseSources starts
        /// from an empty collection.
        /// </summary>
        internal void ResetSources()
        {
            GetLicenseList().ReturnAll();
            if (licenseSources != null)
            {
                licenseSources.Clear();
                licenseSources.Dispose();
                licenseSources = null;
            }
        }

        /// <summary>
        /// Runs entirely under the list lock and compares the in-memory list with the license
        /// store. If the store holds nothing, every entry is dropped at once. Otherwise each entry
        /// the store no longer contains is removed. Entries are taken out of the list without being
        /// returned.
        /// </summary>
        internal void ReturnInvalidLicenses()
        {
            lock (licenses)
            {
                if (licenses.Count > 0)
                {
                    using (LicenseStoreSession session = new LicenseStoreSession(context))
                    {
                        if (session.GetLicenseCount() == 0)
                        {
                            GetLicenseList().Clear();
                        }
                        else
                        {
                            // The walk runs from the end toward the start so that a removal never
                            // shifts an entry not yet visited. With three entries where index 1 is
                            // removed, index 0 is still checked next.
                            for (int index = (int)(GetLicenseList().Count - 1); index >= 0; index--)
                            {
                                License license = (License)GetLicenseList()[index];
                                if (!session.Contains(license))
                                {
                                    license.GetContext();
                                    GetLicenseList().Remove(license);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hands the response and server instance to the current collection, which builds the
        /// capability response.
        /// </summary>
        internal ICapabilityResponse GetCapabilityResponse(LicenseResponse response, LicenseServerInstance serverInstance)
        {
            return licenseSources.ProcessResponse(response, serverInstance);
        }

        /// <summary>
        /// All four trial overloads pass their argument through unchanged, as bytes, a stream or a
        /// file path. Any parsing or validation is left to the collection.
        /// </summary>
        public void AddTrialLicenseSource()
        {
            GetLicenseSources().AddTrialLicenseSource();
        }

        public void AddTrialLicenseSource(byte[] trialLicenseData)
        {
            GetLicenseSources().AddTrialLicenseSource(trialLicenseData);
        }

        public void AddTrialLicenseSource(Stream trialLicenseData)
        {
            GetLicenseSources().AddTrialLicenseSource(trialLicenseData);
        }

        public void AddTrialLicenseSource(string trialLicensePath)
        {
            GetLicenseSources().AddTrialLicenseSource(trialLicensePath);
        }

        public void AddTrustedStorageLicenseSource()
        {
            GetLicenseSources().AddTrustedStorageLicenseSource();
        }

        /// <summary>
        /// LicenseServerInstance.Unknown is refused, and the method name goes into the message.
        /// Every other instance value is passed on as it is.
        /// </summary>
        public void AddTrustedStorageLicenseSource(LicenseServerInstance serverInstance)
        {
            if (serverInstance == LicenseServerInstance.Unknown)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid server instance provided to {0}"), "AddTrustedStorageLicenseSource"));
            }
            GetLicenseSources().AddTrustedStorageLicenseSource(serverInstance);
        }

        [Obsolete("AddTrustedStorageLicenseSource(byte[]) is deprecated, please use ProcessCapabilityResponse(byte[]) instead.")]
        public ICapabilityResponse AddTrustedStorageLicenseSource(byte[] capabilityResponseData)
        {
            return GetLicenseSources().AddTrustedStorageLicenseSource(capabilityResponseData);
        }

        [Obsolete("AddTrustedStorageLicenseSource(Stream) is deprecated, please use ProcessCapabilityResponse(Stream) instead.")]
        public ICapabilityResponse AddTrustedStorageLicenseSource(Stream capabilityResponseData)
        {
            return GetLicenseSources().AddTrustedStorageLicenseSource(capabilityResponseData);
        }

        [Obsolete("AddTrustedStorageLicenseSource(string) is deprecated, please use ProcessCapabilityResponse(string) instead.")]
        public ICapabilityResponse AddTrustedStorageLicenseSource(string capabilityResponsePath)
        {
            return GetLicenseSources().AddTrustedStorageLicenseSource(capabilityResponsePath);
        }

        /// <summary>
        /// The batch form takes a BufferLicenseSources set. The other three forms register one
        /// buffer under the given name from bytes, a stream or a path.
        /// </summary>
        public void AddBufferLicenseSource(BufferLicenseSources buffers)
        {
            GetLicenseSources().AddBufferLicenseSource(buffers);
        }

        public void AddBufferLicenseSource(byte[] buffer, string name)
        {
            GetLicenseSources().AddBufferLicenseSource(buffer, name);
        }

        public void AddBufferLicenseSource(Stream buffer, string name)
        {
            GetLicenseSources().AddBufferLicenseSource(buffer, name);
        }

        public void AddBufferLicenseSource(string path, string name)
        {
            GetLicenseSources().AddBufferLicenseSource(path, name);
        }

        /// <summary>
        /// The list form returns nothing, while each single-buffer form returns the capability
        /// response the collection builds from that buffer.
        /// </summary>
        public void AddServedBufferLicenseSource(List<byte[]> buffers)
        {
            GetLicenseSources().AddServedBufferLicenseSource(buffers);
        }

        public ICapabilityResponse AddServedBufferLicenseSource(byte[] buffer)
        {
            return GetLicenseSources().AddServedBufferLicenseSource(buffer);
        }

        public ICapabilityResponse AddServedBufferLicenseSource(Stream buffer)
        {
            return GetLicenseSources().AddServedBufferLicenseSource(buffer);
        }

        public ICapabilityResponse AddServedBufferLicenseSource(string path)
        {
            return GetLicenseSources().AddServedBufferLicenseSource(path);
        }

        /// <summary>
        /// Returns the integer reported by the collection for the directory and search pattern,
        /// without changing it.
        /// </summary>
        public int AddFilesToLicenseSources(string path, string searchPattern)
        {
            return GetLicenseSources().AddFilesToLicenseSources(path, searchPattern);
        }

        public void AddCertificateLicenseSource(string certificateFilePath, string name)
        {
            GetLicenseSources().AddCertificateLicenseSource(certificateFilePath, name);
        }

        public void AddCertificateLicenseSource(Stream certificateStream, string name)
        {
            GetLicenseSources().AddCertificateLicenseSource(certificateStream, name);
        }

        public bool NamedLicenseSourceExists(string name)
        {
            return GetLicenseSources().NamedLicenseSourceExists(name);
        }

        /// <summary>
        /// A null or empty response throws here, whereas ProcessCapabilityResponse returns null for
        /// the same input. responseIsStale is filled in by the collection.
        /// </summary>
        public bool ServedBufferLicenseSourceExists(byte[] response, out bool responseIsStale)
        {
            if (response == null || response.Length == 0)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid response data provided to {0}"), "ServedBufferLicenseSourceExists"));
            }

            return GetLicenseSources().ServedBufferLicenseSourceExists(response, out responseIsStale);
        }

        /// <summary>
        /// The tolerance maps onto the license context's expiration seconds, and the frequency
        /// property below maps onto its validation seconds. Every get and set fetches the license
        /// context again, so no value is cached in this class.
        /// </summary>
        public uint ClockWindbackDetectionTolerance
        {
            get
            {
                return context.GetHostContext().GetLicenseContext().GetExpirationSeconds();
            }
            set
            {
                context.GetHostContext().GetLicenseContext().SetExpirationSeconds(value);
            }
        }

        public uint ClockWindbackDetectionFrequency
        {
            get
            {
                return context.GetHostContext().GetLicenseContext().GetValidationSeconds();
            }
            set
            {
                context.GetHostContext().GetLicenseContext().SetValidationSeconds(value);
            }
        }

        /// <summary>
        /// Enabled reads IsValidated and writes SetValidated. This is a different call from
        /// ReadValidated, which backs ClockWindbackDetected.
        /// </summary>
        public bool ClockWindbackDetectionEnabled
        {
            get
            {
                return context.GetHostContext().GetLicenseContext().IsValidated();
            }
            set
            {
                context.GetHostContext().GetLicenseContext().SetValidated(value);
            }
        }

        public bool ClockWindbackDetected
        {
            get
            {
                return context.GetHostContext().GetLicenseContext().ReadValidated();
            }
        }

        /// <summary>
        /// Sets tolerance and frequency in one call to Configure and returns that call's success
        /// flag. This avoids setting the two properties one after the other.
        /// </summary>
        public bool EnableClockWindbackDetection(uint tolerance, uint frequency)
        {
            return context.GetHostContext().GetLicenseContext().Configure(tolerance, frequency);
        }

        /// <summary>
        /// The host context decides whether the buffer is a loaded trial and supplies
        /// expirationDate.
        /// </summary>
        public bool TrialIsLoaded(byte[] trialBuffer, out DateTime expirationDate)
        {
            return context.GetHostContext().LoadTrial(trialBuffer, out expirationDate);
        }

        /// <summary>
        /// The trial source is registered before the buffer is handed to the host context. Each
        /// call registers again, and any duplicate handling is left to the collection.
        /// </summary>
        public void ProcessTrial(byte[] trialBuffer)
        {
            AddTrialLicenseSource();
            context.GetHostContext().ProcessTrial(trialBuffer);
        }

        /// <summary>
        /// Existence is checked first, so a missing file throws FileNotFoundException naming this
        /// method. The whole file is then read into memory and the byte overload is used.
        /// </summary>
        public bool TrialIsLoaded(string path, out DateTime expirationDate)
        {
            EnsureFileExists(path, "TrialIsLoaded");
            byte[] red = File.ReadAllBytes(path);
            return TrialIsLoaded(red, out expirationDate);
        }

        public void ProcessTrial(string path)
        {
            EnsureFileExists(path, "ProcessTrial");
            ProcessTrial(File.ReadAllBytes(path));
        }

        /// <summary>
        /// Both factories return a new, independent options object on every call. Nothing is stored
        /// on the manager.
        /// </summary>
        public IDesiredFeatureOptions CreateDesiredFeatureOptions()
        {
            return new DesiredFeatureOptions();
        }

        public IRightsIdOptions CreateRightsIdOptions()
        {
            return new RightsIdOptions();
        }

        /// <summary>
        /// Uses LicenseServerInstance.Unknown as the instance. The information message options
        /// below map Unknown to Default instead.
        /// </summary>
        public ICapabilityRequestOptions CreateCapabilityRequestOptions()
        {
            return CreateCapabilityRequestOptions(LicenseServerInstance.Unknown);
        }

        /// <summary>
        /// When SetHostId has selected a host id, its type and stored value are copied into the
        /// options. Otherwise the options carry no host id.
        /// </summary>
        public ICapabilityRequestOptions CreateCapabilityRequestOptions(LicenseServerInstance serverInstance)
        {
            CapabilityRequestOptions options = new CapabilityRequestOptions(serverInstance);
            if (HostIdType.HasValue)
            {
                options.SetHostId(HostIdType.Value, HostId);
            }

            return options;
        }

        /// <summary>
        /// The public form builds from caller-supplied options, and the internal form below builds
        /// from settings plus a server instance. Both pass through LicenseMessageFactory with this
        /// context.
        /// </summary>
        public ICapabilityRequestData CreateCapabilityRequest(ICapabilityRequestOptions options)
        {
            return LicenseMessageFactory.BuildCapabilityRequest(context, options);
        }

        internal ICapabilityRequestData BuildCapabilityRequest(ILicenseSettings settings, LicenseServerInstance serverInstance)
        {
            return LicenseMessageFactory.CreateCapabilityRequest(context, settings, serverInstance);
        }

        public ICapabilityResponse ProcessCapabilityResponse(string path)
        {
            return ProcessCapabilityResponse(path, LicenseServerInstance.Unknown);
        }

        /// <summary>
        /// Checks that the file exists, reads all of it, and continues with the byte overload and
        /// the given instance.
        /// </summary>
        public ICapabilityResponse ProcessCapabilityResponse(string path, LicenseServerInstance serverInstance)
        {
            EnsureFileExists(path, "ProcessCapabilityResponse");
            return ProcessCapabilityResponse(File.ReadAllBytes(path), serverInstance);
        }

        public ICapabilityResponse ProcessCapabilityResponse(byte[] responseData)
        {
            return ProcessCapabilityResponse(responseData, LicenseServerInstance.Unknown);
        }

        /// <summary>
        /// Null or empty data returns null without reaching the factory. Other data goes to the
        /// factory with fixed flags false and true.
        /// </summary>
        public ICapabilityResponse ProcessCapabilityResponse(byte[] responseData, LicenseServerInstance serverInstance)
        {
            if (responseData == null || responseData.Length == 0)
            {
                return null;
            }

            return LicenseMessageFactory.ProcessCapabilityResponse(context, responseData, serverInstance, false, true);
        }

        public ICapabilityResponse ProcessCapabilityResponse(Stream responseData)
        {
            return ProcessCapabilityResponse(responseData, LicenseServerInstance.Unknown);
        }

        /// <summary>
        /// The buffer is sized from Stream.Length, so the stream must support Length. Non-seekable
        /// streams throw NotSupportedException there. The bytes are then handed to the factory with
        /// the same fixed flags as the byte overload.
        /// </summary>
        public ICapabilityResponse ProcessCapabilityResponse(Stream responseData, LicenseServerInstance serverInstance)
        {
            if (responseData == null || responseData.Length == 0)
            {
                return null;
            }

            long num = responseData.Length;
            byte[] array = new byte[num];
            responseData.Read(array, 0, (int)num);
            return LicenseMessageFactory.ProcessCapabilityResponse(context, array, serverInstance, false, true);
        }

        public IInformationMessageData CreateInformationMessage(IInformationMessageOptions options)
        {
            return LicenseMessageFactory.BuildInformationMessage(context, options);
        }

        public IInformationMessageOptions CreateInformationMessageOptions()
        {
            // Uses Default directly, and the overload below would also map Unknown to Default.
            return CreateInformationMessageOptions(LicenseServerInstance.Default);
        }

        /// <summary>
        /// Unknown becomes Default, so passing Unknown produces the same options as passing
        /// Default. Any selected host id is copied in, as with capability request options.
        /// </summary>
        public IInformationMessageOptions CreateInformationMessageOptions(LicenseServerInstance serverInstance)
        {
            InformationMessageOptions options = new InformationMessageOptions(serverInstance != LicenseServerInstance.Unknown ? serverInstance : LicenseServerInstance.Default);
            if (HostIdType.HasValue)
            {
                options.SetHostId(HostIdType.Value, HostId);
            }
            return options;
        }

        internal IInformationMessageData BuildInformationMessage(ILicenseServerConnection connection)
        {
            return LicenseMessageFactory.CreateInformationMessage(context, connection);
        }

        /// <summary>
        /// Checks that the file exists, then passes its full contents to the factory. No server
        /// instance is involved in reading the response details.
        /// </summary>
        public ICapabilityResponse GetResponseDetails(string path)
        {
            EnsureFileExists(path, "GetResponseDetails");
            return LicenseMessageFactory.CreateAndDisposeCapabilityResponse(context, File.ReadAllBytes(path));
        }

        /// <summary>
        /// The bytes go straight to the factory without the null or empty check that
        /// ProcessCapabilityResponse applies.
        /// </summary>
        public ICapabilityResponse GetResponseDetails(byte[] response)
        {
            return LicenseMessageFactory.CreateAndDisposeCapabilityResponse(context, response);
        }

        /// <summary>
        /// Lists each source currently in the collection together with its type and features. The
        /// field is read directly, so after a reset with no new source this returns an empty list
        /// instead of creating a collection.
        /// </summary>
        public List<KeyValuePair<LicenseSourceType, IFeatureCollection>> GetFeatureCollection()
        {
            List<KeyValuePair<LicenseSourceType, IFeatureCollection>> list = new List<KeyValuePair<LicenseSourceType, IFeatureCollection>>();
            if (licenseSources != null)
            {
                foreach (LicenseSource item in licenseSources)
                {
                    list.Add(new KeyValuePair<LicenseSourceType, IFeatureCollection>(item.GetSourceType(), item.GetFeatures()));
                }
            }

            return list;
        }

        public IFeatureCollection GetFeatureCollection(LicenseSourceOption option)
        {
            return GetFeatureCollection(option, false);
        }

        public IFeatureCollection GetTrustedStorageFeatureCollection(LicenseServerInstance serverInstance)
        {
            return GetTrustedStorageFeatureCollection(serverInstance, false);
        }

        /// <summary>
        /// The diagnostic flag is passed through. Every overload without it passes false.
        /// </summary>
        public IFeatureCollection GetFeatureCollection(LicenseSourceOption option, bool diagnostic)
        {
            return FeatureCollectionFactory.GetFeatureCollectionFromOption(context, option, diagnostic);
        }

        public IFeatureCollection GetTrustedStorageFeatureCollection(LicenseServerInstance serverInstance, bool diagnostic)
        {
            return FeatureCollectionFactory.GetTrustedStorageFeatureCollection(context, serverInstance, diagnostic);
        }

        public IFeatureCollection GetFeatureCollection(string name)
        {
            return FeatureCollectionFactory.GetFeatureCollectionByName(context, name);
        }

        public IFeatureCollection GetFeatureCollection(KeyValuePair<HostIdEnum, string> serverId)
        {
            return FeatureCollectionFactory.GetFeatureCollectionByHostId(context, serverId);
        }

        public IFeatureCollection GetFeatureCollection(byte[] buffer)
        {
            return GetFeatureCollection(buffer, false);
        }

        /// <summary>
        /// A null or empty buffer yields an empty FeatureList instead of calling the factory. The
        /// certificate string overload below does the same for null or empty text.
        /// </summary>
        public IFeatureCollection GetFeatureCollection(byte[] buffer, bool diagnostic)
        {
            if (buffer != null && buffer.Length != 0)
            {
                return FeatureCollectionFactory.GetFeatureCollectionFromBuffer(context, buffer, diagnostic);
            }
            FeatureList result = new FeatureList(new List<IFeature>());
            return result;
        }

        public IFeatureCollection GetFeatureCollection(string certificateData, bool diagnostic)
        {
            if (!string.IsNullOrEmpty(certificateData))
            {
                return FeatureCollectionFactory.GetFeatureCollectionFromCertificate(context, certificateData, diagnostic);
            }
            FeatureList result = new FeatureList(new List<IFeature>());
            return result;
        }

        public IFeatureCollection GetFeatureCollection(LicenseSourceType type, Stream dataStream)
        {
            return GetFeatureCollection(type, dataStream, false);
        }

        /// <summary>
        /// A null or zero-length stream yields an empty FeatureList. Certificate sources are read
        /// as text with a StreamReader, and every other type is read as raw bytes sized by
        /// Stream.Length.
        /// </summary>
        public IFeatureCollection GetFeatureCollection(LicenseSourceType type, Stream dataStream, bool diagnostic)
        {
            if (dataStream == null || dataStream.Length == 0)
            {
                return new FeatureList(new List<IFeature>());
            }

            if (type != LicenseSourceType.ELVAVEL_LICENSE_SOURCE_CERTIFICATE)
            {
                long num = dataStream.Length;
                byte[] array = new byte[num];
                dataStream.Read(array, 0, (int)num);
                return FeatureCollectionFactory.GetFeatureCollectionFromBuffer(context, array, diagnostic);
            }
            else
            {
                string data = new StreamReader(dataStream).ReadToEnd();
                return FeatureCollectionFactory.GetFeatureCollectionFromCertificate(context, data, diagnostic);
            }
        }

        public IFeatureCollection GetFeatureCollectionFromFile(LicenseSourceType type, string path)
        {
            return GetFeatureCollectionFromFile(type, path, false);
        }

        /// <summary>
        /// Unlike the other path-based methods, there is no EnsureFileExists here, so a missing
        /// file is handled by the factory.
        /// </summary>
        public IFeatureCollection GetFeatureCollectionFromFile(LicenseSourceType type, string path, bool diagnostic)
        {
            return FeatureCollectionFactory.GetFeatureCollectionFromFile(context, type, path, diagnostic);
        }

        /// <summary>
        /// Searches from startingIndex with case-sensitive string.Equals. featureIndex stays -1
        /// unless a match is found. To find every match, pass featureIndex + 1 each time. With
        /// three features where the name sits at 0 and 2, starting at 0 gives 0, starting at 1
        /// gives 2, and starting at 3 returns null.
        /// </summary>
        public IFeature FindFeature(IFeatureCollection collection, string featureName, int startingIndex, out int featureIndex)
        {
            featureIndex = -1;
            if (collection == null)
            {
                throw new InvalidParameterException(Localizer.Localize("Invalid feature collection provided in FindFeature"));
            }

            if (string.IsNullOrEmpty(featureName))
            {
                throw new InvalidParameterException(Localizer.Localize("Invalid feature name provided in FindFeature"));
            }

            // startingIndex may equal Count, which the next check turns into a null result without
            // looping. Anything above Count, or below zero, throws.
            if (startingIndex < 0 || startingIndex > collection.Count)
            {
                throw new InvalidParameterException(Localizer.Localize("Invalid starting index provided in FindFeature"));
            }

            if (startingIndex == collection.Count)
            {
                return null;
            }

            for (int i = startingIndex; i < collection.Count; i++)
            {
                if (collection[i].Name.Equals(featureName))
                {
                    featureIndex = i;
                    return collection[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Only TrustedStorage is answered, using the Default instance. Every other option gets an
        /// empty dictionary built from null.
        /// </summary>
        public ReadOnlyDictionary GetVendorDictionary(LicenseSourceOption option)
        {
            if (option == LicenseSourceOption.TrustedStorage)
            {
                return GetTrustedStorageVendorDictionary(LicenseServerInstance.Default);
            }

            return new ReadOnlyDictionary(null);
        }

        /// <summary>
        /// A trusted storage source already registered for the instance is preferred. Otherwise a
        /// temporary ServerLicenseSource is created for that instance and disposed after its
        /// attributes are read. The correlation id, server id, served time and update time methods
        /// follow the same pattern.
        /// </summary>
        public ReadOnlyDictionary GetTrustedStorageVendorDictionary(LicenseServerInstance serverInstance)
        {
            if (serverInstance == LicenseServerInstance.Unknown)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid server instance provided to {0}"), "GetTrustedStorageVendorDictionar"));
            }

            LicenseSource source;
            if ((source = context.GetLicenseSources().FindSourceByInstance(LicenseSourceOption.TrustedStorage, serverInstance)) != null)
            {
                return source.GetAttributes();
            }
            using (ServerLicenseSource serverSource = new ServerLicenseSource(context, serverInstance))
            {
                return serverSource.GetAttributes();
            }
        }

        /// <summary>
        /// Options other than TrustedStorage return null.
        /// </summary>
        public string GetCorrelationId(LicenseSourceOption option)
        {
            if (option == LicenseSourceOption.TrustedStorage)
            {
                return GetTrustedStorageCorrelationId(LicenseServerInstance.Default);
            }

            return null;
        }

        public string GetTrustedStorageCorrelationId(LicenseServerInstance serverInstance)
        {
            if (serverInstance == LicenseServerInstance.Unknown)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid server instance provided to {0}"), "GetTrustedStorageCorrelationId"));
            }

            LicenseSource source;
            if ((source = context.GetLicenseSources().FindSourceByInstance(LicenseSourceOption.TrustedStorage, serverInstance)) != null)
            {
                return source.GetLicenseId();
            }
            using (ServerLicenseSource serverSource = new ServerLicenseSource(context, serverInstance))
            {
                return serverSource.GetLicenseId();
            }
        }

        /// <summary>
        /// Options other than TrustedStorage return the unknown host id type paired with a null
        /// value.
        /// </summary>
        public KeyValuePair<HostIdEnum, string> GetServerId(LicenseSourceOption option)
        {
            if (option == LicenseSourceOption.TrustedStorage)
            {
                return GetTrustedStorageServerId(LicenseServerInstance.Default);
            }
            return new KeyValuePair<HostIdEnum, string>(HostIdEnum.ELVAVEL_HOSTID_TYPE_UNKNOWN, null);
        }

        /// <summary>
        /// The registered source is used only if it is also a ServerLicenseSource. Otherwise the
        /// temporary source is created, just as when nothing is registered.
        /// </summary>
        public KeyValuePair<HostIdEnum, string> GetTrustedStorageServerId(LicenseServerInstance serverInstance)
        {
            if (serverInstance == LicenseServerInstance.Unknown)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid server instance provided to {0}"), "GetTrustedStorageServerId"));
            }

            LicenseSource source = context.GetLicenseSources().FindSourceByInstance(LicenseSourceOption.TrustedStorage, serverInstance);
            if (source != null && source is ServerLicenseSource)
            {
                return ((ServerLicenseSource)source).GetHostEntry();
            }
            using (ServerLicenseSource serverSource = new ServerLicenseSource(context, serverInstance))
            {
                return serverSource.GetHostEntry();
            }
        }

        /// <summary>
        /// Options other than TrustedStorage return null.
        /// </summary>
        public DateTime? GetServedTime(LicenseSourceOption option)
        {
            if (option == LicenseSourceOption.TrustedStorage)
            {
                return GetTrustedStorageServedTime(LicenseServerInstance.Default);
            }
            return null;
        }

        /// <summary>
        /// The served time reported here is whatever the server source returns from
        /// GetExpirationDate.
        /// </summary>
        public DateTime? GetTrustedStorageServedTime(LicenseServerInstance serverInstance)
        {
            if (serverInstance == LicenseServerInstance.Unknown)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid server instance provided to {0}"), "GetTrustedStorageServedTime"));
            }

            LicenseSource source = context.GetLicenseSources().FindSourceByInstance(LicenseSourceOption.TrustedStorage, serverInstance);
            if (source != null && source is ServerLicenseSource)
            {
                return ((ServerLicenseSource)source).GetExpirationDate();
            }
            using (ServerLicenseSource serverSource = new ServerLicenseSource(context, serverInstance))
            {
                return serverSource.GetExpirationDate();
            }
        }

        /// <summary>
        /// Returns every license and then discards all sources. See ResetSources for the order.
        /// </summary>
        public void Reset()
        {
            ResetSources();
        }

        /// <summary>
        /// Returns every license but leaves the registered sources in place, unlike Reset.
        /// </summary>
        public void ReturnAllLicenses()
        {
            GetLicenseList().ReturnAll();
        }

        /// <summary>
        /// Both the last and next update properties query the Default instance.
        /// </summary>
        public DateTime LastServerUpdate
        {
            get
            {
                return LastServerUpdateTime(LicenseServerInstance.Default);
            }
        }

        /// <summary>
        /// The host context computes the time from either the registered trusted storage source or
        /// a temporary one, and the temporary one is disposed afterwards.
        /// </summary>
        public DateTime LastServerUpdateTime(LicenseServerInstance serverInstance)
        {
            if (serverInstance == LicenseServerInstance.Unknown)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid server instance provided to {0}"), "LastServerUpdateTime"));
            }

            LicenseSource source;
            if ((source = context.GetLicenseSources().FindSourceByInstance(LicenseSourceOption.TrustedStorage, serverInstance)) != null)
            {
                return context.GetHostContext().GetLastServerUpdate(source);
            }
            using (ServerLicenseSource serverSource = new ServerLicenseSource(context, serverInstance))
            {
                return context.GetHostContext().GetLastServerUpdate(serverSource);
            }
        }

        public DateTime NextServerUpdate
        {
            get
            {
                return NextServerUpdateTime(LicenseServerInstance.Default);
            }
        }

        public DateTime NextServerUpdateTime(LicenseServerInstance serverInstance)
        {
            if (serverInstance == LicenseServerInstance.Unknown)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid server instance provided to {0}"), "NextServerUpdateTime"));
            }

            LicenseSource source;
            if ((source = context.GetLicenseSources().FindSourceByInstance(LicenseSourceOption.TrustedStorage, serverInstance)) != null)
            {
                return context.GetHostContext().GetNextServerUpdate(source);
            }
            using (ServerLicenseSource serverSource = new ServerLicenseSource(context, serverInstance))
            {
                return context.GetHostContext().GetNextServerUpdate(serverSource);
            }
        }

        /// <summary>
        /// Each read asks the cache again and builds a new dictionary. Integer keys from the cache
        /// are cast to HostIdEnum, and the lists themselves are shared with the fetched table.
        /// </summary>
        public Dictionary<HostIdEnum, List<string>> HostIds
        {
            get
            {
                Dictionary<int, List<string>> result = new Dictionary<int, List<string>>();
                // result is passed by ref inside the delegate so that the cache fills the
                // dictionary declared above. Errors go through the context's error dispatcher.
                context.GetState().Invoke(new ErrorDispatcher.BoolCall(delegate
                {
                    return context.GetCache().FetchFeatureTable(ref result, context.GetState().GetErrorReport());
                }), this);

                Dictionary<HostIdEnum, List<string>> retValue = new Dictionary<HostIdEnum, List<string>>();

                foreach (int key in result.Keys)
                {
                    try
                    {
                        HostIdEnum hostIdKind = (HostIdEnum)key;
                        retValue[hostIdKind] = result[key];
                    }
                    catch { }
                }

                return retValue;
            }
        }

        public string HostId
        {
            get
            {
                return hostId;
            }
        }

        public HostIdEnum? HostIdType
        {
            get
            {
                return hostIdType;
            }
        }
        /// <summary>
        /// User-defined host id types are matched case-sensitively, and all other types ignore
        /// case. The host's own spelling is stored, so for a non-user-defined type, "abc" can
        /// select a listed "ABC" and "ABC" is what gets stored. A known type with no matching value
        /// and an unknown type throw different exceptions. On failure the previous selection is
        /// kept.
        /// </summary>
        public void SetHostId(HostIdEnum type, string id)
        {
            StringComparison comp = (HostIdFeature.IsUserDefinedHostId(type)) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            Dictionary<HostIdEnum, List<string>> hostIds = HostIds;

            foreach (KeyValuePair<HostIdEnum, List<string>> item in hostIds)
            {
                if (item.Key == type)
                {
                    foreach (string currvalue in item.Value)
                    {
                        if (currvalue.Equals(id, comp))
                        {
                            hostIdType = type;
                            hostId = currvalue;
                            return;
                        }
                    }
                    throw new PublicLicensingException(1929379986, Localizer.Localize("The specified hostid is not present."));
                }
            }
            throw new PublicLicensingException(1929379987, Localizer.Localize("The specified hostid type is not supported."));
        }
        /// <summary>
        /// After this call the option builders add no host id, and the short code paths fall back
        /// to the host name setting or the ethernet type.
        /// </summary>
        internal void ClearHostId()
        {
            hostIdType = null;
            hostId = null;
        }
        
        /// <summary>
        /// Agrees with the comparison SetHostId uses: only user-defined host id types are
        /// case-sensitive.
        /// </summary>
        public bool IsHostIdTypeCaseSensitive(HostIdEnum hostIdType)
        {
            return HostIdFeature.IsUserDefinedHostId(hostIdType);
        }

        /// <summary>
        /// DeviceName and DeviceType are aliases for HostName and HostType. All four are stored in
        /// the host context.
        /// </summary>
        public string DeviceName
        {
            get
            {
                return HostName;
            }
            set
            {
                HostName = value;
            }
        }

        public string DeviceType
        {
            get
            {
                return HostType;
            }
            set
            {
                HostType = value;
            }
        }

        public string HostName
        {
            get
            {
                return context.GetHostContext().GetHostName();
            }
            set
            {
                context.GetHostContext().SetHostName(value);
            }
        }

        public string HostType
        {
            get
            {
                return context.GetHostContext().GetHostType();
            }
            set
            {
                context.GetHostContext().SetHostType(value);
            }
        }

        /// <summary>
        /// Runs IsContainerizedCore through the error dispatcher, so a cache failure is reported in
        /// the same way as other native calls.
        /// </summary>
        public bool IsContainerized
        {
            get
            {
                return context.GetState().Invoke(new ErrorDispatcher.BoolCall(IsContainerizedCore), this);
            }
        }

        public byte[] UUID
        {
            get
            {
                return context.GetHostContext().GetUuid();
            }
        }

        /// <summary>
        /// Unknown is refused. Any other instance is answered by the host context.
        /// </summary>
        public byte[] GetServerInstanceUuid(LicenseServerInstance serverInstance)
        {
            if (serverInstance == LicenseServerInstance.Unknown)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid server instance provided to {0}"), "GetServerInstanceUuid"));
            }

            return context.GetHostContext().GetServerInstanceUuid(serverInstance);
        }

        /// <summary>
        /// messageType starts at -1 and is filled in by the cache inside the dispatcher call. Any
        /// exception is swallowed and reported as the unknown message type. A call that returns
        /// normally yields the cast of whatever value the cache left in messageType.
        /// </summary>
        public MessageTypeEnum MessageType(byte[] messageData)
        {
            try
            {
                int messageType = -1;
                context.GetState().Invoke(new ErrorDispatcher.BoolCall(delegate
                {
                    return context.GetCache().GetMessageType(messageData, out messageType, context.GetState().GetErrorReport());
                }), this);

                return (MessageTypeEnum)messageType;
            }
            catch (Exception e)
            {
                _ = e.Message;
            }            
            return MessageTypeEnum.ELVAVEL_MESSAGE_TYPE_UNKNOWN;
        }

        /// <summary>
        /// Finalization is suppressed after the managed cleanup has run.
        /// </summary>
        public void Dispose()
        {
            DisposeResources(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleanup happens only when disposing. Sources are reset only if they exist, which also
        /// returns all licenses. The environments are enumerated from a copy, so a removal from
        /// shortCodeEnvironments during an item's Dispose, such as through
        /// RemoveShortCodeEnvironment, cannot break the enumeration.
        /// </summary>
        protected virtual void DisposeResources(bool disposing)
        {
            if (disposing)
            {
                if (licenseSources != null)
                {
                    ResetSources();
                }

                foreach (ShortCodeEnvironment item in new List<ShortCodeEnvironment>(shortCodeEnvironments))
                {
                    item.Dispose();
                }
            }
        }

        /// <summary>
        /// The message includes both the calling method's name and the path, and the path is also
        /// set on the exception.
        /// </summary>
        void EnsureFileExists(string path, string caller)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException(string.Format(Localizer.Localize("{0}(): Invalid license file path \"{1}\""), caller, path), path);
            }
        }

        /// <summary>
        /// Write-only. The value is captured by the delegate and handed to the cache through the
        /// dispatcher.
        /// </summary>
        public bool VMDetectionEnabled
        {
            set
            {
                context.GetState().Invoke(new ErrorDispatcher.VoidCall(delegate
                {
                    context.GetCache().SetVmDetectionEnabled(value);
                }), this);
            }
        }

        /// <summary>
        /// The cache returns an integer through the dispatcher, and it is cast to MachineTypeEnum.
        /// </summary>
        public MachineTypeEnum VirtualMachineType
        {
            get
            {
                return (MachineTypeEnum)context.GetState().Invoke(new ErrorDispatcher.IntCall(GetVirtualMachineTypeCore), this);
            }
        }

        /// <summary>
        /// The MachineInfo is disposed as soon as the details have been read.
        /// </summary>
        public ReadOnlyDictionary VirtualMachineInfo
        {
            get
            {
                using (MachineInfo info = new MachineInfo(context))
                {
                    return info.GetVirtualMachineDetails();
                }
            }
        }

        /// <summary>
        /// The environment is created and recorded under the same lock, so Dispose sees every
        /// environment handed out.
        /// </summary>
        public IShortCodeEnvironment CreateShortCodeEnvironment()
        {
            lock (shortCodeEnvironments)
            {
                ShortCodeEnvironment environment = new ShortCodeEnvironment(context);
                shortCodeEnvironments.Add(environment);
                return environment;
            }
        }

        /// <summary>
        /// Removing an environment that is not tracked does nothing. Removal does not dispose the
        /// environment.
        /// </summary>
        public void RemoveShortCodeEnvironment(ShortCodeEnvironment environment)
        {
            lock (shortCodeEnvironments)
            {
                if (shortCodeEnvironments.Contains(environment))
                {
                    shortCodeEnvironments.Remove(environment);
                }
            }
        }

        /// <summary>
        /// Null or empty template bytes throw before any storage object is created.
        /// </summary>
        public ILicenseTemplate CreateLicenseTemplate(byte[] template)
        {
            if (template == null || template.Length == 0)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid template data provided to {0}"), "CreateLicenseTemplate"));
            }

            return CreateTemplate(template);
        }
        /// <summary>
        /// The storage license exists only while the LicenseTemplate is built from it, and it is
        /// disposed when the constructor returns.
        /// </summary>
        LicenseTemplate CreateTemplate(byte[] template)
        {
            using (App.Licensing.Storage.License license = new App.Licensing.Storage.License(context, template))
            {
                return new LicenseTemplate(license);
            }
        }

        /// <summary>
        /// A null or zero-length stream throws. Otherwise the data is copied into a byte array
        /// sized by Stream.Length and sent through the byte overload and its checks.
        /// </summary>
        public ILicenseTemplate CreateLicenseTemplate(Stream template)
        {
            if (template == null || template.Length == 0)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid template data provided to {0}"), "CreateLicenseTemplat"));
            }

            // Getting the length of the stream data
            long num = template.Length;
            // Creating a byte array to store the stream data
            byte[] array = new byte[num];
            // Reading all the stream data into byte array
            template.Read(array, 0, (int)num);
            return CreateLicenseTemplate(array);
        }

        public ILicenseTemplate CreateLicenseTemplate(string templateFilePath)
        {
            // A missing file throws FileNotFoundException before anything is read.
            EnsureFileExists(templateFilePath, "CreateLicenseTemplate");
            return CreateLicenseTemplate(File.ReadAllBytes(templateFilePath));
        }

        /// <summary>
        /// A null environment or a negative id throws. The id is looked up in the environment, and
        /// an id that is not there throws instead of returning null.
        /// </summary>
        public byte[] GenerateShortCodeRequest(IShortCodeEnvironment shortCodeEnv, int templateId)
        {
            byte[] tplData = null;
            ILicenseTemplate template = null;

            if (shortCodeEnv == null)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid shortCodeEnv parameter passed to {0}"), "GenerateShortCodeRequest"));
            }
            if (templateId < 0)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid templateId parameter passed to {0}"), "GenerateShortCodeRequest"));
            }
            template = shortCodeEnv.GetTemplate(templateId);
            if (template != null)
            {
                tplData = template.TemplateBuffer;
            }
            else
            {
                throw new PublicLicensingException(1879048210, "Provided item was not found in the collection. See addTemplate APIs in IShortCodeEnvironment");
            }
            return GenerateShortCodeRequest(shortCodeEnv, tplData);
        }

        /// <summary>
        /// The template's buffer is used directly, without checking whether the template belongs to
        /// the environment.
        /// </summary>
        public byte[] GenerateShortCodeRequest(IShortCodeEnvironment shortCodeEnv, ILicenseTemplate template)
        {
            byte[] tplData = null;

            if (shortCodeEnv == null)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid shortCodeEnv parameter passed to {0}"), "GenerateShortCodeRequest"));
            }
            if (template == null)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid template parameter passed to {0}"), "GenerateShortCodeRequest"));
            }
            tplData = template.TemplateBuffer;
            return GenerateShortCodeRequest(shortCodeEnv, tplData);
        }

        /// <summary>
        /// Builds the short code request in three steps. First the host id is chosen. Next an
        /// activation request is built from the template's license id. Then the request is encoded
        /// by the cache. output is filled through the delegate's out argument and is returned as
        /// null only if the cache leaves it so.
        /// </summary>
        byte[] GenerateShortCodeRequest(IShortCodeEnvironment shortCodeEnv, byte[] tplData)
        {
            byte[] output = null;
            string hostIdString = null;
            HostIdEnum? requestHostIdType;
            requestHostIdType = null;

            // The selected host id is used only when both its type and a non-empty value are
            // present.
            if (hostIdType.HasValue
                && !string.IsNullOrEmpty(hostId))
            {
                hostIdString = hostId;
                requestHostIdType = hostIdType;
            }
            else if ( string.IsNullOrEmpty(context.GetSettings().GetHostNameValue()) )
            {
                requestHostIdType = HostIdEnum.ELVAVEL_HOSTID_TYPE_ETHERNET;
            }
            

            // USER encoding passes a zero reader handle. The other encodings build a
            // LicenseBufferReader from the environment's characters and segment size, and that
            // reader is disposed after the call.
            if (shortCodeEnv.EncodingType == ShortCodeEncoding.USER)
            {
                using (App.Licensing.Storage.License license = new App.Licensing.Storage.License(context, tplData))
                {
                    using (ActivationRequest request = new ActivationRequest(context, license.Id, hostIdString, requestHostIdType))
                    {
                        // Publisher data is attached only when the environment has some.
                        if (shortCodeEnv.RequestPublisherData != null)
                        {
                            request.SubmitData(shortCodeEnv.RequestPublisherData);
                        }
                        context.GetState().Invoke(new ErrorDispatcher.BoolCall(delegate
                        {
                            return context.GetCache().GenerateShortCodeRequest(out output, request.GetHandle(), default(IntPtr), context.GetState().GetErrorReport());
                        }), this);
                    }
                }
            }
            else
            {
                using (LicenseBufferReader reader = new LicenseBufferReader(context, shortCodeEnv.EncodingCharacters, shortCodeEnv.EncodingSegmentSize))
                {
                    using (App.Licensing.Storage.License license = new App.Licensing.Storage.License(context, tplData))
                    {
                        using (ActivationRequest request = new ActivationRequest(context, license.Id, hostIdString, requestHostIdType))
                        {
                            if (shortCodeEnv.RequestPublisherData != null)
                            {
                                request.SubmitData(shortCodeEnv.RequestPublisherData);
                            }
                            context.GetState().Invoke(new ErrorDispatcher.BoolCall(delegate
                            {
                                return context.GetCache().GenerateShortCodeRequest(out output, request.GetHandle(), reader.GetHandle(), context.GetState().GetErrorReport());
                            }), this);
                        }
                    }
                }
            }
            return output;
        }

        public void AddShortCodeLicenseSource()
        {
            GetLicenseSources().AddShortCodeLicenseSource();
        }

        /// <summary>
        /// The decoded response is parsed first so that its template id can be looked up in the
        /// environment. A missing template or an empty response throws. The parsed data is returned
        /// after processing succeeds, and processing's own boolean result is discarded.
        /// </summary>
        public IShortCodeResponseData ProcessShortCodeResponse(IShortCodeEnvironment shortCodeEnv)
        {
            byte[] resp = null;
            IShortCodeResponseData rspData = null;
            ILicenseTemplate tpl = null;
            byte[] tplData = null;
            
            if (shortCodeEnv == null)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid shortCodeEnv parameter passed to {0}"), "ProcessShortCodeRespons"));
            }
            resp = shortCodeEnv.DecodedResponse;
            if (resp != null && resp.Length > 0)
            {
                rspData = ParseShortCodeResponse(resp);
                int tid = rspData.GetTemplateId;
                tpl = shortCodeEnv.GetTemplate(tid);
                if ( tpl != null)
                {
                    tplData = tpl.TemplateBuffer;
                }
                else
                {
                    throw new PublicLicensingException(1879048210, "Provided item was not found in the collection. See addTemplate APIs in IShortCodeEnvironment");
                }
                ProcessShortCodeResponse(resp, tplData);
            }
            else
            {
                throw new PublicLicensingException(1879048210, "Response data is not set or incomplete. See setResponse/addResponseSegment in IShortCodeEnvironment");
            }
            return rspData;
        }

        /// <summary>
        /// The caller's template is used as given. The template id in the response is parsed but is
        /// not checked against that template.
        /// </summary>
        public IShortCodeResponseData ProcessShortCodeResponse(IShortCodeEnvironment shortCodeEnv, ILicenseTemplate template)
        {
            byte[] resp = null;
            IShortCodeResponseData rspData = null;
            byte[] tplData = null;

            if (shortCodeEnv == null)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid shortCodeEnv parameter passed to {0}"), "ProcessShortCodeResponse"));
            }
            if (template == null)
            {
                throw new InvalidParameterException(string.Format(Localizer.Localize("Invalid template parameter passed to {0}"), "ProcessShortCodeResponse"));
            }
            resp = shortCodeEnv.DecodedResponse;
            if (resp != null && resp.Length > 0)
            {
                rspData = ParseShortCodeResponse(resp);
                tplData = template.TemplateBuffer;
                ProcessShortCodeResponse(resp, tplData);
            }
            else
            {
                throw new PublicLicensingException(1879048210, "Response data is not set or incomplete. See setResponse/addResponseSegment in IShortCodeEnvironment");
            }
            return rspData;
        }

        /// <summary>
        /// The short code source must be added before FindSource runs, or the lookup has nothing to
        /// find. The template license and the response reader are disposed once processing returns.
        /// </summary>
        bool ProcessShortCodeResponse(byte[] resp, byte[] tplData)
        {
            using (App.Licensing.Storage.License tpl = new App.Licensing.Storage.License(context, tplData))
            {
                using (ResponseReader reader = new ResponseReader(context, resp))
                {
                    AddShortCodeLicenseSource();
                    LicenseSource source = context.GetLicenseSources().FindSource(LicenseSourceOption.ShortCode);
                    return ProcessShortCodeResponse(reader, tpl, source, resp, tplData);
                }
            }
        }

        /// <summary>
        /// Mirrors the host id choice in GenerateShortCodeRequest. A selected host id is wrapped in
        /// a HostIdFeature and passed by handle. A host name setting sends no host id. Otherwise
        /// the ethernet type is passed as a uint.
        /// </summary>
        bool ProcessShortCodeResponse(ResponseReader reqData, App.Licensing.Storage.License tpl, LicenseSource src, byte[] resp, byte[] tplData)
        {
            if (hostIdType.HasValue 
                && !string.IsNullOrEmpty(hostId))
            {
                using (HostIdFeature hid = new HostIdFeature(context, hostIdType.Value, hostId))
                {
                    return context.GetState().Invoke(new ErrorDispatcher.BoolCall(delegate
                    {
                        return context.GetCache().ProcessShortCodeResponse(context.GetHostContext().GetHandle(), context.GetTransport().GetHandle(), reqData.GetHandle(), hid.GetHandle(), tpl.GetHandle(), src.GetHandle(), context.GetState().GetErrorReport());
                    }), this);

                }
            }
            else if (!string.IsNullOrEmpty(context.GetSettings().GetHostNameValue()))
            {
                return context.GetState().Invoke(new ErrorDispatcher.BoolCall(delegate
                {
                    return context.GetCache().ProcessShortCodeResponse(context.GetHostContext().GetHandle(), context.GetTransport().GetHandle(), reqData.GetHandle(), tpl.GetHandle(), src.GetHandle(), context.GetState().GetErrorReport());
                }), this);
            }
            else
            {
                return context.GetState().Invoke(new ErrorDispatcher.BoolCall(delegate
                {
                    return context.GetCache().ProcessShortCodeResponse(context.GetHostContext().GetHandle(), context.GetTransport().GetHandle(), reqData.GetHandle(), (uint)HostIdEnum.ELVAVEL_HOSTID_TYPE_ETHERNET, tpl.GetHandle(), src.GetHandle(), context.GetState().GetErrorReport());
                }), this);
            }
            
        }

        /// <summary>
        /// The reader is disposed as soon as the ShortCodeResponseData constructor returns.
        /// </summary>
        IShortCodeResponseData ParseShortCodeResponse(byte[] resp)
        {
            using (ResponseReader reader = new ResponseReader(context, resp))
            {
                return new ShortCodeResponseData(reader);
            }
        }

        /// <summary>
        /// Used as the dispatcher callback for IsContainerized, so the cache call runs inside
        /// Invoke.
        /// </summary>
        bool IsContainerizedCore()
        {
            return context.GetCache().IsContainerized();
        }

        /// <summary>
        /// Used as the dispatcher callback for VirtualMachineType, and the integer it returns is
        /// cast by that property.
        /// </summary>
        int GetVirtualMachineTypeCore()
        {
            return context.GetCache().GetVirtualMachineType();
        }
    }
}
