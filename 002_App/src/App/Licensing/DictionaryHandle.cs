/*
 * Either owns or borrows a native dictionary handle. The context-only constructor creates a new
 * dictionary through the store and owns it, while the constructor that takes a pointer wraps it
 * without owning it. Dispose releases the native dictionary only for owned handles that are still
 * valid and open, then defers to the base class.
 */
using System;
using App.Licensing.Core;

namespace App.Licensing
{
    internal sealed class DictionaryHandle : SafeContextHandle
    {
        private Boolean _OwnsHandle;

        internal DictionaryHandle(IProductContext context) : base(context)
        {
            _OwnsHandle = true;
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(CreateInternal), this);
        }

        internal DictionaryHandle(IProductContext context, IntPtr handle) : base(context)
        {
            _OwnsHandle = false;
            SetHandle(handle);
        }

        protected override void Dispose(bool disposing)
        {
            if (isDisposed) { return; }

            // Borrowed handles (_OwnsHandle false) skip the release call entirely.
            if (!IsInvalid && !IsClosed && _OwnsHandle)
            {
                GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => ReleaseInternal(disposing)), this);
            }

            base.Dispose(disposing);
        }

        private bool CreateInternal()
        {
            return GetStore().CreateDictionary(out handle, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private bool ReleaseInternal(bool disposing)
        {
            // The error report goes to the store only when disposing is true; on the finalizer
            // path IntPtr.Zero is passed instead. A successful release marks the handle invalid,
            // so a second Dispose skips the release.
            bool result = GetStore().ReleaseDictionary(ref handle, disposing ? GetDispatcher().GetErrorReport().DangerousGetHandle() : IntPtr.Zero);

            if (result)
            {
                SetHandleAsInvalid();
            }

            return result;
        }
    }
}
