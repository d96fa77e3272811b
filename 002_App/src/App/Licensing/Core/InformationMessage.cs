/*
 * Builds a native information message by applying each setting, such as server instance, feature
 * usage, vendor dictionary, UUID, host id and VM flag, to one native handle. Every call goes
 * through the dispatcher, which receives the error report, with this object passed as the source.
 * InformationMessageHandle creates the native object when constructed and frees it on dispose.
 */
using System;
using VelriVia;

namespace App.Licensing.Core
{
    /// <summary>
    /// The native information-message object: a server instance, feature usage, vendor
    /// dictionary, UUID, host id and VM information, later turned into bytes by
    /// GenerateInformationMessage.
    /// </summary>
    internal sealed class InformationMessage : LicenseContextBase, ILicenseServerConnection
    {
        internal InformationMessage(IProductContext context) : base(context)
        {
            // The handle exists from construction on, so every setter below acts on a live native
            // object.
            SetHandle(new InformationMessageHandle(context));
        }

        public SafeContextHandle GetConnection() => GetHandle();

        /// <summary>
        /// Replaces the handle that all later setters operate on.
        /// </summary>
        public void SetConnection(SafeContextHandle connection) => SetHandle(connection);

        public void SetServer(LicenseServerInstance server)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().CheckOp279((IntPtr)GetHandle(), (int)server, (IntPtr)GetDispatcher().GetErrorReport())), this);
        }

        public bool IsServerValid(LicenseServerInstance server)
        {
            // Returns the boolean result of the native check for the given instance, passed as an
            // unsigned value.
            return GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().CheckOp151((IntPtr)GetHandle(), (uint)server, (IntPtr)GetDispatcher().GetErrorReport())), this);
        }

        public bool Register(string name, string value, long count, DateTime? expiration)
        {
            // Unlike the other calls, the handle and error report are passed without IntPtr casts,
            // and the native result is returned to the caller.
            return GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().SubmitFeature(GetHandle(), name, value, count, expiration, GetDispatcher().GetErrorReport())), this);
        }

        internal void SetVendorDictionary(global::App.Licensing.DictionaryWrapper dictionary)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().CheckOp285((IntPtr)GetHandle(), (IntPtr)dictionary.GetHandle(), (IntPtr)GetDispatcher().GetErrorReport())), this);
        }

        internal void SetUuid(byte[] uuid)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().CheckOp211((IntPtr)GetHandle(), uuid, (IntPtr)GetDispatcher().GetErrorReport())), this);
        }

        internal void SetHostId(global::App.Licensing.HostIdFeature hostId)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().CheckOp286((IntPtr)GetHandle(), (IntPtr)hostId.GetHandle(), (IntPtr)GetDispatcher().GetErrorReport())), this);
        }

        internal void SetHostIdType(HostIdEnum hostIdType)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().CheckOp129((IntPtr)GetHandle(), (uint)hostIdType, (IntPtr)GetDispatcher().GetErrorReport())), this);
        }

        internal void SetVmInfo(bool value)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().CheckOp274((IntPtr)GetHandle(), value, (IntPtr)GetDispatcher().GetErrorReport())), this);
        }
    }

    /// <summary>
    /// Owns the native information-message handle (op 272 creates, op 273 frees).
    /// </summary>
    internal sealed class InformationMessageHandle : SafeContextHandle
    {
        internal InformationMessageHandle(IProductContext context) : base(context)
        {
            // The native call writes straight into the SafeHandle's handle field through out.
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().TryOp272Handle(out handle, (IntPtr)GetDispatcher().GetErrorReport())), this);
        }

        protected override void Dispose(bool disposing)
        {
            // A repeated dispose returns at once, so the native free is attempted at most once.
            if (isDisposed) { return; }
            if (!IsInvalid && !IsClosed)
            {
                // The error report is passed only when disposing. During finalization IntPtr.Zero
                // is sent, and base.Dispose runs afterwards either way.
                GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().TryOp273Handle(ref handle, disposing ? GetDispatcher().GetErrorReport().DangerousGetHandle() : IntPtr.Zero)), this);
            }
            base.Dispose(disposing);
        }
    }
}
