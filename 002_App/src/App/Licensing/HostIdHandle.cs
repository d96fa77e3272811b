/*
 * Wraps a native host-id object built from a type and a value string. Creation happens in the
 * constructor through the dispatcher, and Dispose frees it once when the handle is still valid and
 * open.
 */
using System;
using App.Licensing.Core;
using VelriVia;

namespace App.Licensing
{
    /// <summary>
    /// Owns a native host-id object made from a type and a value (op 158), freed by op 157.
    /// </summary>
    internal sealed class HostIdHandle : SafeContextHandle
    {
        internal HostIdHandle(IProductContext context, HostIdEnum hostIdType, string hostIdValue) : base(context)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().TryOp158Handle(out handle, (int)hostIdType, hostIdValue, (IntPtr)GetDispatcher().GetErrorReport())), this);
        }

        protected override void Dispose(bool disposing)
        {
            if (isDisposed) { return; }
            if (!IsInvalid && !IsClosed)
            {
                // The error report is passed only when disposing, and IntPtr.Zero during
                // finalization.
                GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => GetStore().TryOp157Handle(ref handle, disposing ? GetDispatcher().GetErrorReport().DangerousGetHandle() : IntPtr.Zero)), this);
            }
            // The base dispose runs whether or not the native free succeeds.
            base.Dispose(disposing);
        }
    }
}
