/*
 * Builds a native activation request and submits data to it. ActivationRequest is the managed
 * wrapper: its constructor creates an ActivationHandle, which allocates the native request from
 * the services handle, a template id and an optional host identity. SubmitData then passes raw
 * bytes to the store under that handle. ActivationHandle owns the native memory and frees it on
 * dispose.
 */
using System;
using VelriVia;
using App.Licensing.Core;

namespace App.Licensing.Storage
{
    internal sealed class ActivationRequest : LicenseContextBase
    {
        #region Construction & Destruction

        public ActivationRequest(IProductContext licensingAdapter, int templateId, string hostName, HostIdEnum? hostIdType)
                                    : base(licensingAdapter)
        {
            this.Create(templateId, hostName, hostIdType);
        }

        private void Create(int templateId, string hostName, HostIdEnum? hostIdType)
        {
            SetHandle(new ActivationHandle(GetContext(), templateId, hostName, hostIdType));
        }

        protected override void DisposeCore(bool disposing)
        {
            base.DisposeCore(disposing);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns the dispatcher's result for SubmitActivationData. The data goes to the native
        /// store as given, with no null or length check here.
        /// </summary>
        internal bool SubmitData(byte[] data)
        {
            return GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate()
            {
                return GetStore().SubmitActivationData((IntPtr)GetHandle(), data, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        #endregion
    }

    internal sealed class ActivationHandle : SafeContextHandle
    {
        #region Construction & Destruction

        internal ActivationHandle(IProductContext licensingAdapter, int templateId, string hostName, HostIdEnum? hostIdType)
                                    : base(licensingAdapter)
        {
            this.Create(templateId, hostName, hostIdType);
        }

        /// <summary>
        /// Takes one of three paths. A name plus a type builds a temporary HostIdFeature and passes
        /// its handle; a type alone passes the enum value as a uint; no type passes no host
        /// identity, so a name given without a type is ignored. templateId is cast to ushort, which
        /// in the default unchecked context keeps only the low 16 bits: 70000 becomes 4464 and -1
        /// becomes 65535.
        /// </summary>
        private void Create(int templateId, string hostName, HostIdEnum? hostIdType)
        {
            // allocate native handle ..
            if (hostName != null && hostIdType.HasValue)
            {
                // The HostIdFeature is disposed when the using block ends, right after the create
                // call returns.
                using (HostIdFeature hostId = new HostIdFeature(GetContext(), hostIdType.Value, hostName))
                {
                    GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate()
                    {
                        return GetStore().CreateActivationRequest(out this.handle, (IntPtr)GetServices().GetHandle(), (ushort)templateId,
                                                                  (IntPtr)hostId.GetHandle(), (IntPtr)GetDispatcher().GetErrorReport());
                    }), this);
                }
            }
            else if (hostIdType.HasValue)
            {
                GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate()
                {
                    return GetStore().CreateActivationRequest(out this.handle, (IntPtr)GetServices().GetHandle(), (ushort)templateId,
                                                              (uint)hostIdType.Value, (IntPtr)GetDispatcher().GetErrorReport());
                }), this);
            }
            else
            {
                GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate()
                {
                    return GetStore().CreateActivationRequest(out this.handle, (IntPtr)GetServices().GetHandle(), (ushort)templateId,
                                                              (IntPtr)GetDispatcher().GetErrorReport());
                }), this);
            }
        }

        /// <summary>
        /// Frees the native request only while the handle is still valid and open. An explicit
        /// dispose passes the dispatcher's error report pointer. The finalizer path passes
        /// IntPtr.Zero instead, since other managed objects may already be finalized by then.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (!this.IsInvalid && !this.IsClosed)
                {
                    GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate()
                    {
                        bool ret = GetStore().FreeActivationRequest(ref this.handle,
                                                                    disposing ? GetDispatcher().GetErrorReport().DangerousGetHandle() : IntPtr.Zero);
                        if (ret)
                        {
                            // handle already freed, don't try to close again when SafeHandle invokes ReleaseHandle
                            SetHandleAsInvalid();
                        }
                        return ret;
                    }), this);
                }

                // Runs whether or not the native free ran or succeeded, so base cleanup happens on
                // every first dispose.
                base.Dispose(disposing);
            }
        }

        #endregion
    }
}
