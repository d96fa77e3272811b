/*
 * Owns a native handle to the virtual machine code properties. The constructor fills it through
 * GetVirtualMachineCodeProperties via the dispatcher, and Dispose frees it with
 * FreeVirtualMachineCodeProperties before base cleanup.
 */
using System;
using VelriVia;
using App.Licensing.Core;

namespace App.Licensing.Storage
{
    internal sealed class MachineHandle : SafeContextHandle
    {
        #region Construction & Destruction

        internal MachineHandle(IProductContext licensingAdapter)
                                                : base(licensingAdapter)
        {
            // Query the virtual machine code properties ..
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(CreateHandle), this);
        }

        /// <summary>
        /// Passes the error report only on an explicit dispose and IntPtr.Zero on the finalizer
        /// path. Nothing is freed when the handle never became valid or is already closed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (!IsInvalid && !IsClosed)
                {
                    // Initialized ShortCode Handle, close ..
                    GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate()
                    {
                        return GetStore().FreeVirtualMachineCodeProperties(ref handle,
                                                                            disposing ? GetDispatcher().GetErrorReport().DangerousGetHandle() : IntPtr.Zero);
                    }), this);
                }

                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Used as a method group by the constructor; it writes straight into the inherited handle
        /// field.
        /// </summary>
        private bool CreateHandle()
        {
            return GetStore().GetVirtualMachineCodeProperties(out handle, (IntPtr)GetDispatcher().GetErrorReport());
        }

        #endregion
    }
}
