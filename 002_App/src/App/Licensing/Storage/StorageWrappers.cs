/*
 * Wraps a native licensing store in managed classes. Each wrapper derives from LicenseContextBase
 * and creates a SafeContextHandle subclass in its constructor through SetHandle. Every native call
 * then goes through the dispatcher's Invoke as a delegate that passes that handle and the
 * dispatcher's error report pointer. Each handle class opens its native object when it is
 * constructed. It releases that object in Dispose only while the handle is still valid and open.
 * LicenseManager runs session-level host, trial and server calls, locking a license source's raw
 * value while a call uses that source; License queries template data natively on each property
 * read, and LicenseTemplate copies those values once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Licensing;
using App.Licensing.Core;
using App.Licensing.Responses;
using VelriVia;
using LicenseSources;

namespace App.Licensing.Storage {
    /// <summary>
    /// Private data is a fixed range of slots, indexed from 0 to MaxItemCount - 1, each holding one
    /// byte array. Nothing is cached: every member makes one or more native round trips.
    /// </summary>
    internal sealed class PrivateDataStore : LicenseContextBase, IEnumerable<byte[]>, IPrivateDataSource {

        public PrivateDataStore(IProductContext lib) : base(lib) { this.Initialize(); }
        /// <summary>
        /// The handle is created once here, and every later call reads it back through GetHandle.
        /// </summary>
        private void Initialize() { this.SetHandle(new DataStoreHandle(base.GetContext())); }

        /// <summary>
        /// Getting an absent slot returns null without a Read. Setting null deletes the slot,
        /// setting a new index adds it, and setting an existing index overwrites it. For example,
        /// store[3] = null deletes slot 3, so each indexer access costs an Exists call plus one
        /// more native call.
        /// </summary>
        public byte[] this[uint index] { get { return (!this.Exists(index)) ? null : this.Read(index); }
                                         set { if (value == null) this.Delete(index); else if (!this.Exists(index)) this.Add(index, value); else this.Write(index, value); } }
        /// <summary>
        /// Returns the dispatcher's boolean result rather than checking first whether the slot
        /// exists.
        /// </summary>
        public bool Delete(uint index) { return this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().DeletePrivateDataItem((IntPtr)this.GetHandle(), index, (IntPtr)this.GetDispatcher().GetErrorReport())), this); }
        /// <summary>
        /// The captured local is read after Invoke returns, so it stays false when the native call
        /// does not write it.
        /// </summary>
        public bool Exists(uint index) { bool exists = false; this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().PrivateDataItemExists((IntPtr)this.GetHandle(), index, out exists, (IntPtr)this.GetDispatcher().GetErrorReport())), this); return exists; }
        /// <summary>
        /// Returns null if the native call leaves the buffer unset; callers in this class check
        /// Exists first.
        /// </summary>
        private byte[] Read(uint index) { byte[] buffer = null; this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().ReadPrivateDataItem((IntPtr)this.GetHandle(), index, out buffer, (IntPtr)this.GetDispatcher().GetErrorReport())), this); return buffer; }
        /// <summary>
        /// Only reached for slots that already exist; the indexer sends new slots to Add instead.
        /// </summary>
        private void Write(uint index, byte[] buffer) { this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().WritePrivateDataItem((IntPtr)this.GetHandle(), index, buffer, (IntPtr)this.GetDispatcher().GetErrorReport())), this); }

        /// <summary>
        /// Unlike the indexer setter, Add does not check first whether the slot is taken.
        /// </summary>
        public void Add(uint index, byte[] data) { this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().AddPrivateDataItem((IntPtr)this.GetHandle(), index, data, (IntPtr)this.GetDispatcher().GetErrorReport())), this); }
        /// <summary>
        /// The native call writes timestamp.second before timestamp.first in its argument order.
        /// The whole pair then goes to UnixTimeConverter.ToDateTime.
        /// </summary>
        public DateTime CreationTime { get { UintPair timestamp = default(UintPair); this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().GetPrivateDataCreationTime((IntPtr)this.GetHandle(), out timestamp.second, out timestamp.first, (IntPtr)this.GetDispatcher().GetErrorReport())), this); return UnixTimeConverter.ToDateTime(timestamp); } }
        /// <summary>
        /// Returns 0 when the native call does not set size.
        /// </summary>
        public uint MaxItemSize { get { uint size = 0; this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().GetPrivateDataMaxItemSize((IntPtr)this.GetHandle(), out size, (IntPtr)this.GetDispatcher().GetErrorReport())), this); return size; } }
        /// <summary>
        /// This bound limits Clear, Count and enumeration, so a value of 0 makes all three do
        /// nothing.
        /// </summary>
        public uint MaxItemCount { get { uint count = 0; this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().GetPrivateDataMaxItemCount((IntPtr)this.GetHandle(), out count, (IntPtr)this.GetDispatcher().GetErrorReport())), this); return count; } }
        /// <summary>
        /// Probes every index below MaxItemCount and deletes the slots that are present, costing up
        /// to two native calls per index.
        /// </summary>
        public void Clear() { uint count = this.MaxItemCount;
                              if (count > 0) { for (uint i = 0; i < count; i++) { if (this.Exists(i)) this.Delete(i);} } }
        /// <summary>
        /// Counting runs the full enumerator, so every present item's bytes are read only to be
        /// counted.
        /// </summary>
        public uint Count { get { uint count = 0;
                                  foreach (byte[] item in this) { count++; }
                                  return count; } } 

#region IEnumerable Members
        /// <summary>
        /// Yields the contents of present slots in index order and skips gaps, without giving their
        /// indices. For example, MaxItemCount 4 with slots 0 and 2 filled yields two arrays. The
        /// enumeration is lazy, so each MoveNext makes native calls and sees changes made
        /// meanwhile.
        /// </summary>
        public IEnumerator<byte[]> GetEnumerator() {
            uint count = this.MaxItemCount;
            if (count > 0) { for (uint i = 0; i < count; i++) { if (this.Exists(i)) { byte[] buffer = this.Read(i); yield return buffer; } } }
        }
        /// <summary>
        /// The non-generic enumerator forwards to the generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() { return ((IEnumerable<byte[]>)this).GetEnumerator(); }
#endregion
    }

    /// <summary>
    /// Create writes the new native pointer straight into the SafeHandle's handle field, and it
    /// needs the services handle from the context.
    /// </summary>
    internal sealed class DataStoreHandle : SafeContextHandle {
        public DataStoreHandle(IProductContext lib) : base(lib) { this.Open(); }
        private void Open() { base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(this.Create), this); }

        /// <summary>
        /// A handle that is invalid or already closed is not released. When disposing is false,
        /// IntPtr.Zero is passed instead of the managed error report, so finalization does not
        /// touch another managed object.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (this.isDisposed) return;
            if (!this.IsInvalid && !this.IsClosed) base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().ReleasePrivateDataStore(ref this.handle, disposing ? this.GetDispatcher().GetErrorReport().DangerousGetHandle() : IntPtr.Zero)), this);
            base.Dispose(disposing); }

        private bool Create() {
            return this.GetStore().CreatePrivateDataStore(out this.handle, (IntPtr)base.GetServices().GetHandle(), (IntPtr)base.GetDispatcher().GetErrorReport()); }
    }

    /// <summary>
    /// Holds a native session handle and an ExpirationValidator built from the same context.
    /// </summary>
    internal sealed class LicenseManager : LicenseContextBase {
        private ExpirationValidator validator;
        /// <summary>
        /// Set only after Invoke returns, so an exception from ApplyServices leaves it false and
        /// the next EnsureServicesApplied call tries again.
        /// </summary>
        private bool processed;

        public LicenseManager(IProductContext lib) : base(lib) { this.Initialize(); }
        /// <summary>
        /// The session handle is created before the validator.
        /// </summary>
        private void Initialize() { base.SetHandle(new SessionHandle(base.GetContext())); this.validator = new ExpirationValidator(base.GetContext()); }
        protected override void DisposeCore(bool disposing) { base.DisposeCore(disposing); }

        /// <summary>
        /// Applies the host services at most once per instance, because later calls return on the
        /// flag.
        /// </summary>
        internal void EnsureServicesApplied() { if (!this.processed) {     base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(this.ApplyServices), this);  this.processed = true; } }
        /// <summary>
        /// Returns the validator instance created in Initialize; this differs from
        /// base.GetLicenseContext(), which other methods here use for sources.
        /// </summary>
        internal ExpirationValidator GetLicenseContext() { return validator; }

        /// <summary>
        /// Rejects a null or empty buffer before any native call. The native call fills
        /// trial_class_type and life_remaining, and stopDate is now plus that many seconds. For
        /// example, life_remaining 86400 gives a stop date one day after the call.
        /// </summary>
        internal bool LoadTrial(byte[] buffer, out DateTime stopDate) { if (buffer == null || buffer.Length == 0) throw new InvalidParameterException(String.Format(Localizer.Localize("Invalid trial buffer provided to {0}"), "TrialIsLoaded")); bool trial_class_type = false; uint life_remaining = 0; base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().A((IntPtr)this.GetHandle(), (IntPtr)base.GetServices().GetHandle(), buffer, out trial_class_type, out life_remaining, (IntPtr)base.GetDispatcher().GetErrorReport())), this); DateTime stop = DateTime.Now; stop = stop.AddSeconds(life_remaining); stopDate = stop.ToLocalTime(); return trial_class_type; }
        /// <summary>
        /// The returned name is the guid argument, and vendor_id stays 0 if the native call does
        /// not set it.
        /// </summary>
        internal IFeatureInformation GetFeatureInformation(string guid, string code) { string name; int vendor_id = 0; base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().GetFeatureVendorId((IntPtr)this.GetHandle(), (IntPtr)base.GetLicenseContext().GetHandle(), guid, code, out vendor_id, (IntPtr)base.GetDispatcher().GetErrorReport())), this); name = guid; return new FeatureInformationBase(name, code, vendor_id); }
        /// <summary>
        /// Throws UsageException when no Trials source exists. The native call runs while that
        /// source's raw value is locked, so it is serialized with other calls that lock the same
        /// source.
        /// </summary>
        internal void ProcessTrial(byte[] buffer) { if (buffer == null || buffer.Length == 0) throw new InvalidParameterException(String.Format(Localizer.Localize("Invalid trial buffer provided to {0}"), "ProcessTrial")); LicenseSource trials_source; if ((trials_source = base.GetLicenseContext().FindSource(LicenseSourceOption.Trials)) == null) throw new UsageException(Localizer.Localize("No trials license source currently exists")); lock (trials_source.GetRawValue()) { base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().A((IntPtr)this.GetHandle(), (IntPtr)base.GetServices().GetHandle(), buffer, (IntPtr)trials_source.GetHandle(), (IntPtr)base.GetDispatcher().GetErrorReport())), this); } }
        /// <summary>
        /// The template id is cast to ushort, so values outside 0 to 65535 wrap silently instead
        /// of raising an error.
        /// </summary>
        internal void DeleteShortCodeTemplate(LicenseSource ts, int templateId) { lock (ts.GetRawValue()) { base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().DeleteShortCodeTemplate((IntPtr)this.GetHandle(), (IntPtr)base.GetServices().GetHandle(), (IntPtr)ts.GetHandle(), (ushort)templateId, (IntPtr)base.GetDispatcher().GetErrorReport())), this); } }
        /// <summary>
        /// Nothing happens when no trusted storage source exists; the sources are only applied
        /// while that source is locked.
        /// </summary>
        internal void ProcessTrustedStorage() { LicenseSource ts; if ((ts = base.GetLicenseContext().FindSource(LicenseSourceOption.TrustedStorage)) != null) { lock (ts.GetRawValue()) { base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(this.ApplyLicenseSources), this); } } }
        /// <summary>
        /// Locks the server source's raw value for the length of the native store call.
        /// </summary>
        internal void StoreRecord(ServerLicenseSource fp) { lock (fp.GetRawValue()) { base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().StoreServerRecord((IntPtr)this.GetHandle(), (IntPtr)fp.GetHandle(), (IntPtr)base.GetDispatcher().GetErrorReport())), this); } }
        
        /// <summary>
        /// The enum value is passed as an int. Callers get null rather than an empty array, both
        /// when Invoke reports failure and when the buffer comes back empty.
        /// </summary>
        internal byte[] GetServerInstanceUuid(LicenseServerInstance instance) {
            byte[] buffer = null;
            if (base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().GetServerInstanceUuid((IntPtr)this.GetHandle(), (IntPtr)base.GetServices().GetHandle(), (int)instance, out buffer, (IntPtr)base.GetDispatcher().GetErrorReport())), this)) return (buffer != null && buffer.Length > 0) ? buffer : null;
            return null;
        }

        /// <summary>
        /// Subtracts the elapsed seconds from now, so 3600 gives one hour ago. Convert.ToInt32
        /// throws OverflowException for a count above int.MaxValue.
        /// </summary>
        internal DateTime GetLastServerUpdate(LicenseSource ts) { uint seconds = 0; base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().GetSecondsSinceServerUpdate((IntPtr)this.GetHandle(), (IntPtr)base.GetServices().GetHandle(), (IntPtr)ts.GetHandle(), out seconds, (IntPtr)base.GetDispatcher().GetErrorReport())), this); DateTime now = DateTime.Now; TimeSpan diff = new TimeSpan(0, 0, System.Convert.ToInt32(seconds)); return now.Subtract(diff); }
        /// <summary>
        /// The count is signed: zero or positive is added to now, and a negative count is
        /// subtracted by its absolute value, so -120 gives two minutes ago.
        /// </summary>
        internal DateTime GetNextServerUpdate(LicenseSource ts) { int seconds = 0; base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().GetSecondsToServerUpdate((IntPtr)this.GetHandle(), (IntPtr)base.GetServices().GetHandle(), (IntPtr)ts.GetHandle(), out seconds, (IntPtr)base.GetDispatcher().GetErrorReport())), this); DateTime now = DateTime.Now;  if (seconds >= 0) return now.AddSeconds(seconds);
                                                                                                                                                         // Math.Abs throws OverflowException for
                                                                                                                                                         // int.MinValue.
                                                                                                                                                         TimeSpan diff = new TimeSpan(0, 0, System.Math.Abs(seconds)); return now.Subtract(diff); }

        /// <summary>
        /// Follows the same null rule as GetServerInstanceUuid: failure and an empty buffer both
        /// return null.
        /// </summary>
        internal byte[] GetUuid() {
            byte[] buffer = null;
            if (base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().GetHostUuid((IntPtr)this.GetHandle(), (IntPtr)base.GetServices().GetHandle(), out buffer, (IntPtr)base.GetDispatcher().GetErrorReport())), this)) return (buffer != null && buffer.Length > 0) ? buffer : null;
            return null;
        }
   
        /// <summary>
        /// The name getter goes through StringCall; the native read takes no error report argument.
        /// </summary>
        internal String GetHostName() { return base.GetDispatcher().Invoke(new ErrorDispatcher.StringCall(this.ReadHostName), this); }
        /// <summary>
        /// The string is passed unchanged to the native setter.
        /// </summary>
        internal void SetHostName(String s) { base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().SetHostName((IntPtr)this.GetHandle(), s, (IntPtr)base.GetDispatcher().GetErrorReport())), this); }
        internal String GetHostType() { return base.GetDispatcher().Invoke(new ErrorDispatcher.StringCall(this.ReadHostType), this); }
        internal void SetHostType(String s) { base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().SetHostType((IntPtr)this.GetHandle(), s, (IntPtr)base.GetDispatcher().GetErrorReport())), this); }

        /// <summary>
        /// Invoked only from EnsureServicesApplied, which guards it with the processed flag.
        /// </summary>
        private bool ApplyServices() { return this.GetStore().ApplyHostServices((IntPtr)this.GetHandle(), (IntPtr)base.GetServices().GetHandle(), (IntPtr)base.GetDispatcher().GetErrorReport()); }
        /// <summary>
        /// Passes the handle of the context's whole license source collection, although
        /// ProcessTrustedStorage locks only the trusted storage source.
        /// </summary>
        private bool ApplyLicenseSources() { return this.GetStore().ApplyHostLicenseSources((IntPtr)this.GetHandle(), (IntPtr)base.GetContext().GetLicenseSources().GetHandle(), (IntPtr)base.GetDispatcher().GetErrorReport()); }
        private String ReadHostName() { return this.GetStore().GetHostName((IntPtr)this.GetHandle()); }
        private String ReadHostType() { return this.GetStore().GetHostType((IntPtr)this.GetHandle()); }
    }

    /// <summary>
    /// Opens the session from the constructor, and unlike DataStoreHandle it needs only the error
    /// report.
    /// </summary>
    internal sealed class SessionHandle : SafeContextHandle {

        public SessionHandle(IProductContext lib) : base(lib) { base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(this.Open), this); }

        /// <summary>
        /// Follows the same release rules as DataStoreHandle.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (this.isDisposed) return;
            if (!this.IsInvalid && !this.IsClosed) base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().ReleaseSession(ref this.handle, disposing ? this.GetDispatcher().GetErrorReport().DangerousGetHandle() : IntPtr.Zero)), this);
            base.Dispose(disposing); }

        private bool Open() {
            return this.GetStore().CreateSession(out this.handle, (IntPtr)base.GetDispatcher().GetErrorReport()); }
    }

    /// <summary>
    /// The parameterless constructor passes the BASE34 encoding name in the license_server slot
    /// with port 0, so that argument carries either a server name or an encoding name.
    /// </summary>
    internal sealed class ShortCodeDecoder : LicenseContextBase {

        public ShortCodeDecoder(IProductContext lib) : base(lib) { this.Open(ShortCodeEnvironment.GetEncodingName(ShortCodeEncoding.BASE34), 0); }
        public ShortCodeDecoder(IProductContext lib, string license_server, int port) : base(lib) { this.Open(license_server, port); }

        private void Open(string license_server, int port) { this.SetHandle(new ShortCodeHandle(this.GetContext(), license_server, port)); }

        /// <summary>
        /// Works without an instance, using the library's state and cache instead of a decoder
        /// handle and passing null as the owner. The port is cast to uint, so a negative value
        /// wraps. Returns null when Invoke reports failure.
        /// </summary>
        public static byte[] ReadShortCode(IProductContext lib, string license_server, int port, String code) { byte[] result = null; return lib.GetState().Invoke(new ErrorDispatcher.BoolCall(() => lib.GetCache().ReadShortCode(out result, license_server, (uint)port, code, (IntPtr)lib.GetState().GetErrorReport())), null) ? result : null; }
        /// <summary>
        /// Returns the decoded bytes only when Invoke succeeds; otherwise returns null.
        /// </summary>
        public byte[] DecodeShortCode(String code) { byte[] response = null; return this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().DecodeShortCode(out response, (IntPtr)this.GetHandle(), code, (IntPtr)this.GetDispatcher().GetErrorReport())), this) ? response : null; }
        /// <summary>
        /// Returns the dispatcher's result directly as the validity verdict.
        /// </summary>
        public bool ValidateShortCode(String s) { return this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().ValidateShortCode((IntPtr)this.GetHandle(), s, (IntPtr)this.GetDispatcher().GetErrorReport())), this); }
    }

    internal sealed class ShortCodeHandle : SafeContextHandle {
        internal ShortCodeHandle(IProductContext lib, string license_server, int port) : base(lib) { this.Open(license_server, port); }
        /// <summary>
        /// The native decoder handle is written straight into the SafeHandle field, and the port is
        /// passed as uint.
        /// </summary>
        private void Open(string license_server, int port) { this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().CreateShortCodeDecoder(out this.handle, license_server, (uint)port, (IntPtr)this.GetDispatcher().GetErrorReport())), this); }

        /// <summary>
        /// Follows the same release rules as the other handle classes.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (this.isDisposed) return;
            if (!this.IsInvalid && !this.IsClosed) this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().ReleaseShortCodeDecoder(ref this.handle, disposing ? this.GetDispatcher().GetErrorReport().DangerousGetHandle() : IntPtr.Zero)), this);
            base.Dispose(disposing); }
    }

    /// <summary>
    /// Mirrors ShortCodeDecoder, including the BASE34 default, but opens a NameHandle for license
    /// buffers.
    /// </summary>
    internal sealed class LicenseBufferReader : LicenseContextBase {

        public LicenseBufferReader(IProductContext lib) : base(lib) { this.Open(ShortCodeEnvironment.GetEncodingName(ShortCodeEncoding.BASE34), 0); }
        public LicenseBufferReader(IProductContext lib, string license_server, int port) : base(lib) { this.Open(license_server, port); }

        private void Open(string license_server, int port) { this.SetHandle(new NameHandle(this.GetContext(), license_server, port)); }
        protected override void DisposeCore(bool disposing) { base.DisposeCore(disposing); }

        /// <summary>
        /// Returns the array written by the native call when Invoke succeeds, and null otherwise.
        /// </summary>
        public static byte[] ReadBuffer(IProductContext lib, string license_server, int port, byte[] message) { byte[] response = new byte[65535]; if (lib.GetState().Invoke(new ErrorDispatcher.BoolCall(() => lib.GetCache().ReadLicenseBuffer(out response, license_server, (uint)port, message, (IntPtr)lib.GetState().GetErrorReport())), null)) return response; return null; }
    }

    internal sealed class NameHandle : SafeContextHandle {
        internal NameHandle(IProductContext lib, string license_server, int port) : base(lib) { this.Open(license_server, port); }
        /// <summary>
        /// The port is cast to UInt32, so a negative value wraps.
        /// </summary>
        private void Open(string license_server, int port) { this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().CreateLicenseBufferReader(out this.handle, license_server, (UInt32)port, (IntPtr)this.GetDispatcher().GetErrorReport())), this); }

        protected override void Dispose(bool disposing) {
            if (this.isDisposed) return;
            if (!this.IsInvalid && !this.IsClosed) this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => this.GetStore().ReleaseLicenseBufferReader(ref this.handle, disposing ? this.GetDispatcher().GetErrorReport().DangerousGetHandle() : IntPtr.Zero)), this);
            base.Dispose(disposing); }
    }

    /// <summary>
    /// Reads every property of a License once in the constructor, so later getters return the same
    /// values without native calls. TemplateBuffer is the same array reference, not a copy.
    /// </summary>
    internal class LicenseTemplate : ILicenseTemplate {
        readonly IFeatureCollection features; readonly DateTime? expiration; readonly ReadOnlyDictionary vendorDictionary; readonly MachineTypeEnum machineType; readonly byte[] templateBuffer; readonly int id;

        public LicenseTemplate(License license_template) { this.features = license_template.FeatureCollection; this.expiration = license_template.Expiration; this.vendorDictionary = license_template.VendorDictionary; this.machineType = license_template.MachineType; this.templateBuffer = license_template.TemplateBuffer; this.id = license_template.Id; }

        public byte[]                 TemplateBuffer    { get { return this.templateBuffer; } }
        public int                    Id                { get { return this.id; } }
        public IFeatureCollection     FeatureCollection { get { return this.features; } }
        public DateTime?              Expiration        { get { return this.expiration; } }
        public ReadOnlyDictionary     VendorDictionary  { get { return this.vendorDictionary; } }
        public MachineTypeEnum        MachineType       { get { return this.machineType; } }
    }

    internal sealed class TemplateHandle : SafeContextHandle {

        internal TemplateHandle(IProductContext lib, byte[] buffer) : base(lib) { this.Load(buffer); }
        /// <summary>
        /// If LoadTemplate returns false, the handle is marked invalid, and Dispose then skips the
        /// native release.
        /// </summary>
        private void Load(byte[] buffer) { this.GetDispatcher().Invoke(new ErrorDispatcher.VoidCall(() => {    if (!this.GetStore().LoadTemplate(out this.handle, (IntPtr)this.GetServices().GetHandle(), buffer, (IntPtr)this.GetDispatcher().GetErrorReport())) this.SetHandleAsInvalid();  }), this); }

        protected override void Dispose(bool disposing) {
            // After a successful release the handle is marked invalid, so it is not released a
            // second time.
            if (this.isDisposed) return; if (!this.IsInvalid && !this.IsClosed) this.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { bool rc = this.GetStore().ReleaseTemplate(ref this.handle, disposing ? this.GetDispatcher().GetErrorReport().DangerousGetHandle() : IntPtr.Zero); if (rc) this.SetHandleAsInvalid(); return rc; }), this);
            base.Dispose(disposing); }
    }

    /// <summary>
    /// Keeps the caller's template buffer and queries the native template again on each property
    /// read.
    /// </summary>
    internal sealed class License : LicenseContextBase, ILicenseTemplate, IDisposable {
        /// <summary>
        /// Holds the same array the constructor received; no copy is made.
        /// </summary>
        private byte[] tb;

        public License(IProductContext lib, byte[] buffer) : base(lib) { this.Load(buffer); this.tb = buffer; }
        private void Load(byte[] buffer) { base.SetHandle(new TemplateHandle(base.GetContext(), buffer)); }
        protected override void DisposeCore(bool disposing) { base.DisposeCore(disposing); }

        /// <summary>
        /// Returns 0 when the native call does not set l.
        /// </summary>
        public int    Id                { get { int l = 0; base.GetDispatcher().Invoke(new ErrorDispatcher.IntCall(() => l = this.GetStore().GetTemplateId((IntPtr)this.GetHandle())), this); return l; } }
        /// <summary>
        /// Wraps the native feature list in a ListHandle, builds one LicenseFeature per pointer,
        /// then disposes the enumerable. Each FeatureCollection access builds a new list.
        /// </summary>
        private IFeatureCollection ReadFeatures() { FeatureList features = null;  IntPtr features_handle = IntPtr.Zero; features_handle = base.GetDispatcher().Invoke(new ErrorDispatcher.IntPtrCall(this.GetFeaturesHandle), this); using (HandleEnumerable cfl = new HandleEnumerable(base.GetContext(), new ListHandle(base.GetContext(), features_handle, true))) { List<IFeature> fl = new List<IFeature>(); foreach (IntPtr ptr in cfl) { fl.Add(LicenseFeature.Create(base.GetContext(), false, ptr)); } features = new FeatureList(fl); } return features; }
        public IFeatureCollection FeatureCollection { get { return ReadFeatures(); } }
        /// <summary>
        /// Returns null for a perpetual template, and otherwise returns ReadExpiration's result,
        /// which can also be null. Each access parses the date up to twice.
        /// </summary>
        public DateTime?          Expiration        { get { if (IsPerpetual()) return new DateTime?(); DateTime? expiration = new DateTime?();  return expiration = base.GetDispatcher().Invoke(new ErrorDispatcher.DateTimeCall(this.ReadExpiration), this);  } }

        private bool  IsPerpetual() { return base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(IsNeverExpiring), this); }

        /// <summary>
        /// An invalid attribute handle gives an empty ReadOnlyDictionary(null). Otherwise the
        /// entries are copied out before the wrapper is disposed.
        /// </summary>
        public ReadOnlyDictionary VendorDictionary { get { IntPtr ptr_attribute_dictionary = base.GetDispatcher().Invoke(new ErrorDispatcher.IntPtrCall(this.GetAttributesHandle), this); DictionaryHandle aa = new DictionaryHandle(base.GetContext(), ptr_attribute_dictionary);
                                                           if (aa.IsInvalid) return new ReadOnlyDictionary(null); using (DictionaryWrapper ro_aa = new DictionaryWrapper(base.GetContext(), aa)) { return ro_aa.ToReadOnlyDictionary(); } } }
        /// <summary>
        /// The native uint is cast to int and then to the enum.
        /// </summary>
        public MachineTypeEnum MachineType { get { return (MachineTypeEnum)(int)base.GetDispatcher().Invoke(new ErrorDispatcher.UIntCall(this.ReadMachineType), this); } }
        public byte[] TemplateBuffer { get { return this.tb; } }
        private IntPtr GetFeaturesHandle() { return this.GetStore().GetTemplateFeatures((IntPtr)this.GetHandle()); }
        /// <summary>
        /// Parses the date from the handle that the store's call returns for this template.
        /// </summary>
        private DateTime? ReadExpiration() { return this.GetStore().ParseDateFromHandle(this.GetStore().ad((IntPtr)this.GetHandle())); }
        /// <summary>
        /// Returns true only when a date is parsed and equals ActivationChannel.MinimumDate. With
        /// no date it returns false, and Expiration then calls ReadExpiration, which also gives
        /// null.
        /// </summary>
        private bool IsNeverExpiring() { DateTime? stop = this.GetStore().ParseDateFromHandle(this.GetStore().ad((IntPtr)this.GetHandle())); DateTime NEVER_STOP = ActivationChannel.MinimumDate; return !stop.HasValue ? false : (!stop.HasValue || stop.GetValueOrDefault() == NEVER_STOP); }
        private IntPtr GetAttributesHandle() { return this.GetStore().GetTemplateAttributes((IntPtr)this.GetHandle()); }
        private uint ReadMachineType() { return this.GetStore().GetTemplateMachineType((IntPtr)this.GetHandle()); }
    }
}
