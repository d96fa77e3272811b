/*
 * Owns a native capability request handle. The constructor acquires it by running AddHandle
 * through the dispatcher, and Dispose releases it through the dispatcher before handing off to the
 * base class.
 */
using System;
using App.Licensing.Core;

namespace App.Licensing
{
    internal sealed class CapabilityRequestHandle : SafeContextHandle
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal CapabilityRequestHandle(IProductContext cg) : base(cg)
        {
            AddCall();
        }

        private void AddCall()
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(AddHandle), this);
        }

        protected override void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }
            else
            {
                // Release is skipped for a handle that is invalid or already closed, and
                // base.Dispose runs in both cases.
                if (!IsInvalid && !IsClosed)
                {
                    //  Execute the release we add through the function call mechanism
                    GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
                    {
                        // An error report is passed only when disposing is true, otherwise
                        // IntPtr.Zero is passed. A successful release marks the handle invalid so
                        // that IsInvalid reflects the release.
                        var result = GetStore().
                        TryOp108Handle(
                            ref handle,
                            disposing ? GetDispatcher().GetErrorReport().DangerousGetHandle() :
                            IntPtr.Zero);

                        if (result)
                        {
                            SetHandleAsInvalid();
                        }

                        return result;
                    }), this);
                }

                base.Dispose(disposing);
            }
        }

        private bool AddHandle()
        {
            return GetStore().
            TryOp107Handle(
                out handle,
                (IntPtr)GetDispatcher().GetErrorReport());
        }
    }
}
