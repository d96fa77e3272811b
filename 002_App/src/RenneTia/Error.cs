/*
 * Exposes the fields of a native error record: code, message, category, sub-code, detail text and
 * three further numeric values. The constructor creates and holds an ErrorHandle, but every query
 * reads the dispatcher's current error report rather than that handle. Each getter first calls
 * ThrowIfDisposed, then runs a private *Internal method through Invoke. The code comes from the
 * context's cache, while the other values come from the store.
 */
using System;
using App.Licensing.Core;
using VelriVia;

namespace RenneTia
{
    internal sealed class Error : LicenseContextBase, IErrorInfo
    {
        public Error(IProductContext context) : base(context)
        {
            Initialize();
        }

        private void Initialize()
        {
            SetHandle(new ErrorHandle(GetContext()));
        }

        protected override void DisposeCore(bool disposing)
        {
            base.DisposeCore(disposing);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int GetErrorCode()
        {
            ThrowIfDisposed();
            return GetDispatcher().Invoke(new ErrorDispatcher.IntCall(CodeInternal), this);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string GetErrorMessage()
        {
            // The code is read twice, once for the check and once for the cast. Codes not defined
            // in ErrorCode give an empty string. A disposed object throws from GetErrorCode, since
            // this method has no check of its own.
            if (Enum.IsDefined(typeof(ErrorCode), GetErrorCode()))
            {
                return EnumDescriptions.GetDescription((ErrorCode)GetErrorCode());
            }
            return string.Empty;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public ErrorCategory GetCategory()
        {
            ThrowIfDisposed();
            // The store's int is cast to ErrorCategory as it is.
            return (ErrorCategory)GetDispatcher().Invoke(new ErrorDispatcher.IntCall(CategoryInternal), this);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int GetSubCode()
        {
            ThrowIfDisposed();
            return GetDispatcher().Invoke(new ErrorDispatcher.IntCall(SubCodeInternal), this);
        }

        /// <summary>
        /// The native error object carries no status list.
        /// </summary>
        public System.Collections.Generic.List<IStatusInformation> GetStatusInformation() => null;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetDetail()
        {
            ThrowIfDisposed();
            return GetDispatcher().Invoke(new ErrorDispatcher.StringCall(SubDetailsInternal), this);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int GetLineNumber()
        {
            ThrowIfDisposed();
            // The value is the store's error parameter count.
            return GetDispatcher().Invoke(new ErrorDispatcher.IntCall(AdditionalParameterCountInternal), this);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public ushort GetCode16()
        {
            ThrowIfDisposed();
            // GetCode16 returns the store's maximum parameter length, and GetSubCode16 returns the
            // maximum details length.
            return GetDispatcher().Invoke(new ErrorDispatcher.UShortCall(AdditionalParameterMaxLengthInternal), this);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public ushort GetSubCode16()
        {
            ThrowIfDisposed();
            return GetDispatcher().Invoke(new ErrorDispatcher.UShortCall(DetailsMaxLengthInternal), this);
        }

        public override string ToString()
        {
            // Returns the same text as GetErrorMessage, so it also throws after disposal.
            return GetErrorMessage();
        }

        private int CodeInternal()
        {
            return GetContext().GetCache().GetErrorCode((IntPtr)GetDispatcher().GetErrorReport());
        }

        private int CategoryInternal()
        {
            return GetStore().GetErrorCategory((IntPtr)GetDispatcher().GetErrorReport());
        }

        private int SubCodeInternal()
        {
            return GetStore().GetErrorSubCode((IntPtr)GetDispatcher().GetErrorReport());
        }

        private String SubDetailsInternal()
        {
            return GetStore().GetErrorSubDetails((IntPtr)GetDispatcher().GetErrorReport());
        }

        private int AdditionalParameterCountInternal()
        {
            return GetStore().GetErrorParameterCount((IntPtr)GetDispatcher().GetErrorReport());
        }

        private ushort DetailsMaxLengthInternal()
        {
            return GetStore().GetErrorDetailsMaxLength((IntPtr)GetDispatcher().GetErrorReport());
        }

        private ushort AdditionalParameterMaxLengthInternal()
        {
            return GetStore().GetErrorParameterMaxLength((IntPtr)GetDispatcher().GetErrorReport());
        }
    }
}
