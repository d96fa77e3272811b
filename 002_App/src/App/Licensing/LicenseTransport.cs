using System;
using App.Licensing.Core;

namespace App.Licensing
{
    /// <summary>
    /// The product identity inside the native library; its handle is passed as the transport to
    /// the calls that build or read licensing messages.
    /// </summary>
    internal sealed class LicenseTransport : LicenseContextBase
    {
        public LicenseTransport(IProductContext context, byte[] identity) : base(context)
        {
            SetHandle(new TransportHandle(context, identity));
        }
    }

    /// <summary>
    /// Native identity handle, created from the identity bytes (op 12) and freed by op 13.
    /// </summary>
    internal sealed class TransportHandle : SafeContextHandle
    {
        public TransportHandle(IProductContext context, byte[] identity) : base(context)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().TryOp12Bytes(out handle, identity, (IntPtr)GetDispatcher().GetErrorReport())), this);
        }

        protected override void Dispose(bool disposing)
        {
            if (isDisposed) return;
            if (!IsInvalid && !IsClosed) GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().TryOp13Handle(ref handle, disposing ? GetDispatcher().GetErrorReport().DangerousGetHandle() : IntPtr.Zero)), this);
            base.Dispose(disposing);
        }
    }
}
