/*
 * Creates a native error object through the store at construction, passing 0 as the second
 * argument, and releases it on Dispose when the handle is still valid and open. Unlike the other
 * handles, the release takes no error report; success marks the handle invalid.
 */
using App.Licensing.Core;

namespace RenneTia
{
    internal sealed class ErrorHandle : SafeContextHandle
    {
        public ErrorHandle(IProductContext context) : base(context)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return GetStore().CreateError(out handle, 0); }), this);
        }

        protected override void Dispose(bool disposing)
        {
            if (isDisposed) { return; }

            if (!IsInvalid && !IsClosed)
            {
                GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(ReleaseInternal), this);
            }

            base.Dispose(disposing);
        }

        private bool ReleaseInternal()
        {
            bool result = GetStore().ReleaseError(ref handle);

            if (result)
            {
                SetHandleAsInvalid();
            }

            return result;
        }
    }
}
