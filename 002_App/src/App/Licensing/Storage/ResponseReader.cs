/*
 * Opens a binary short code response in native memory and reads fields from it.
 * ResponseBufferHandle allocates the native response from the services handle and the given bytes,
 * and frees it on dispose. ResponseReader rejects a null buffer, owns that handle, and reads the
 * template id and publisher data through the dispatcher.
 */
using System;
using VelriVia;
using App.Licensing.Core;

namespace App.Licensing.Storage
{
    #region Response Interop

    internal sealed class ResponseBufferHandle : SafeContextHandle
    {
        #region Construction & Destruction

        internal ResponseBufferHandle(IProductContext licensingAdapter, byte[] responseBuffer) : base(licensingAdapter)
        { 
            this.Create(responseBuffer);
        }

        private void Create(byte[] responseBuffer)
        {
            // allocate native handle ..
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate()
            {
                return GetStore().CreateResponse(out this.handle, (IntPtr)GetServices().GetHandle(), responseBuffer, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        /// <summary>
        /// The free runs only on a valid, open handle. The error report pointer is passed on an
        /// explicit dispose, and IntPtr.Zero on the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (!this.IsInvalid && !this.IsClosed)
                {
                    // Initialized ShortCode Handle, close ..
                    GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate()
                    {
                        bool ret = GetStore().FreeResponse(ref this.handle,
                                                           disposing ? GetDispatcher().GetErrorReport().DangerousGetHandle() : IntPtr.Zero);

                        if (ret)
                        {
                            // handle already freed, don't try to close again when SafeHandle invokes ReleaseHandle
                            SetHandleAsInvalid();
                        }

                        return ret;
                    }), this);
                }

                base.Dispose(disposing);
            }
        }

        #endregion;
    }

    internal sealed class ResponseReader : LicenseContextBase
    {
        #region Construction & Destruction

        public ResponseReader(IProductContext licensingAdapter, byte[] responseBuffer) : base(licensingAdapter)
        { 
            // Check for invalid buffer ..
            if (responseBuffer == null)
            {
                throw new InvalidParameterException(Localizer.Localize("The responseBuffer parameter cannot be null"));
            }

            this.Open(responseBuffer);
        }

        private void Open(byte[] responseBuffer)
        {
            SetHandle(new ResponseBufferHandle(base.GetContext(), responseBuffer));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// dwTemplateId is set inside the delegate and stays 0 if the delegate never runs. The uint
        /// is cast to int, so in the default unchecked context values above int.MaxValue turn
        /// negative: 0xFFFFFFFF becomes -1.
        /// </summary>
        public int GetTemplateId()
        {
            uint dwTemplateId = 0x0;
            GetDispatcher().Invoke(new ErrorDispatcher.UIntCall(delegate()
            {
                return dwTemplateId = GetStore().GetResponseTemplateId((IntPtr)GetHandle());
            }), this);
            return (int)dwTemplateId;
        }

        public byte[] GetPublisherData()
        {
            byte[] buffer = null;

            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate()
            {
                return GetStore().GetResponsePublisherData(out buffer, (IntPtr)GetHandle(), (IntPtr)GetDispatcher().GetErrorReport());
            }), this);

            // Null and zero-length buffers both come back as null, so callers only need to test
            // for null.
            if ((buffer != null) && (buffer.Length != 0))
            {
                return buffer;
            }

            return null;
        }

        #endregion;
    }

    #endregion

}
