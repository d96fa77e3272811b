/*
 * Wraps a native feature-options object. The constructor creates a FeatureHandle for this context
 * and stores it as the held handle. IsEnabled reads the enabled flag through the store without an
 * error report, and SetEnabled writes it with the dispatcher's error report and discards the
 * result.
 */
using App.Licensing.Core;
using System;

namespace App.Licensing
{
    internal sealed class FeatureWrapper : LicenseContextBase
    {
        internal FeatureWrapper(IProductContext context) : base(context)
        {
            Initialize();
        }

        private void Initialize()
        {
            SetHandle(new FeatureHandle(GetContext()));
        }

        protected override void DisposeCore(bool disposing)
        {
            base.DisposeCore(disposing);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Boolean IsEnabled()
        {
            // The store's Boolean is the flag value itself, returned through Invoke.
            return GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(IsEnabledInternal), this);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetEnabled(Boolean value)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return SetEnabledInternal(value); }), this);
        }

        private Boolean IsEnabledInternal()
        {
            return GetStore().IsFeatureEnabled((IntPtr)GetHandle());
        }

        private Boolean SetEnabledInternal(Boolean value)
        {
            return GetStore().SetFeatureEnabled((IntPtr)GetHandle(), value, (IntPtr)GetDispatcher().GetErrorReport());
        }
    }
}
