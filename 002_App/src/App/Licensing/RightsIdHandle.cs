/*
 * Creates a native rights-id options object through the store when constructed and, on Dispose,
 * releases it if the handle is still valid and open. The error report is passed to the release
 * only when disposing, and a successful release marks the handle invalid, so repeated Dispose
 * calls do nothing further.
 */
using System;
using App.Licensing.Core;

namespace App.Licensing
{
    internal sealed class RightsIdHandle : SafeContextHandle
    {
        internal RightsIdHandle(IProductContext context) : base(context)
        {
            Initialize();
        }

        private void Initialize()
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(CreateInternal), this);
        }

        protected override void Dispose(bool disposing)
        {
            if (isDisposed) { return; }

            if (!IsInvalid && !IsClosed)
            {
                GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return ReleaseInternal(disposing); }), this);
            }

            base.Dispose(disposing);
        }

        private bool CreateInternal()
        {
            return GetStore().CreateRightsIdOptions(out handle, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private bool ReleaseInternal(bool disposing)
        {
            bool result = GetStore().ReleaseRightsIdOptions(ref handle, disposing ? GetDispatcher().GetErrorReport().DangerousGetHandle() : IntPtr.Zero);

            if (result)
            {
                SetHandleAsInvalid();
            }

            return result;
        }
    }
}
