/*
 * Configures and runs a native capability request through a handle owned by this object: the
 * constructor creates a CapabilityRequestHandle from the product context, and each setter or
 * activation method wraps one store operation in a lambda passed to the dispatcher together with
 * this instance. Most store calls take the request handle plus the dispatcher's error report
 * pointer, while RunOp105, RunOp111 and RunOp185 take no report and go through a VoidCall. Methods
 * that need a helper object (rights ID, feature, server source, host ID) create it in a using
 * block, so it is disposed once Invoke returns. Void setters drop the dispatcher's result.
 */
using System;
using VelriVia;
using App.Licensing.Core;
using LicenseSources;

namespace App.Licensing
{
    internal sealed class CapabilityRequest : LicenseContextBase, ILicenseSettings
    {
        /// <summary>
        /// The base constructor runs first, so GetContext is ready when InitializeHandle builds the
        /// native handle. Every later method passes GetHandle() to the store, which relies on
        /// SetHandle having been called here.
        /// </summary>
        public CapabilityRequest(IProductContext cg)
            : base(cg)
        {
            InitializeHandle();
        }

        private void InitializeHandle()
        {
            SetHandle(new CapabilityRequestHandle(GetContext()));
        }

        /// <summary>
        /// Only forwards to the base, since this class holds no disposable state of its own besides
        /// the handle given to SetHandle.
        /// </summary>
        protected override void DisposeCore(bool disposing)
        {
            base.DisposeCore(disposing);
        }

        /// <summary>
        /// Returns the dispatcher's result for the store call. The options argument picks the
        /// operation: null selects CheckOp109 with no wrapper, otherwise CheckOp298 receives a
        /// RightsIdWrapper handle.
        /// </summary>
        internal bool ActivateRightsId(
            string productIdName,
            long licenseCount,
            IRightsIdOptions options)
        {
            // With no options, no RightsIdWrapper is built. This path does not call
            // ValidateCount before the native call.
            if (options == null)
            {
                return GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
                {
                    // The (int) cast in the default unchecked context keeps only the low 32 bits
                    // of licenseCount, so 4294967297 becomes 1.
                    return GetStore().CheckOp109(
                        GetHandle(),
                        productIdName,
                        (int)licenseCount,
                        (IntPtr)GetDispatcher().GetErrorReport());
                }), this);
            }

            using (var id = new RightsIdWrapper(GetContext()))
            {
                // SetEnabled is called only when PartialFulfillment is true, so a false value
                // leaves the wrapper as its constructor set it.
                if (options.PartialFulfillment) id.SetEnabled(options.PartialFulfillment);
                return GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
                {
                    // ValidateCount runs inside the dispatched lambda and before the native call,
                    // so it executes under the same Invoke as CheckOp298.
                    GetStore().ValidateCount(licenseCount);
                    return GetStore().CheckOp298(
                        GetHandle(),
                        productIdName,
                        (int)licenseCount,
                        id.GetHandle(),
                        (IntPtr)GetDispatcher().GetErrorReport());
                }), this);
            }
        }

        /// <summary>
        /// Same shape as ActivateRightsId, but sends childId and activationId and validates the
        /// count on both paths. Null options selects CheckOp113, otherwise CheckOp276 receives a
        /// FeatureWrapper handle.
        /// </summary>
        internal bool ActivateDesiredFeature(
            string childId,
            string activationId,
            long licenseCount,
            IDesiredFeatureOptions options)
        {
            if (options == null)
            {
                return GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
                {
                    GetStore().ValidateCount(licenseCount);

                    return GetStore().
                        CheckOp113(
                            GetHandle(),
                            childId,
                            activationId,
                            (int)licenseCount,
                            (IntPtr)GetDispatcher().GetErrorReport());
                }), this);
            }

            using (var id = new FeatureWrapper(GetContext()))
            {
                if (options.PartialFulfillment) id.SetEnabled(options.PartialFulfillment);
                return GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
                {
                    GetStore().ValidateCount(licenseCount);

                    return GetStore().
                        CheckOp276(
                            GetHandle(),
                            childId,
                            activationId,
                            (int)licenseCount,
                            id.GetHandle(),
                            (IntPtr)GetDispatcher().GetErrorReport());
                }), this);
            }
        }

        internal void SetActive(bool b)
        {
            // The bool from CheckOp290 goes to the dispatcher and is then discarded, so callers
            // get no success flag. The same holds for every void method below that uses a
            // BoolCall.
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().CheckOp290(GetHandle(), b, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        internal bool ConnectServer(
            LicenseServerInstance serverInstance)
        {
            // temp3 is created for this call and disposed as soon as Invoke returns, so the server
            // source exists only for this one store call.
            using (var temp3 = new ServerLicenseSource(GetContext(), serverInstance))
            {
                return GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
                {
                    return GetStore().CheckOp112(
                        GetHandle(),
                        temp3.GetHandle(),
                        (IntPtr)GetDispatcher().GetErrorReport());
                }), this);
            }
        }

        internal void SetTarget(DictionaryWrapper aLicenseManager)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                // A null manager reaches the store as IntPtr.Zero rather than throwing.
                // ClearTarget does the same with CheckOp270.
                return GetStore().
                    CheckOp106(
                        GetHandle(),
                        aLicenseManager != null ? aLicenseManager.GetHandle() :
                            IntPtr.Zero,
                        (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        internal void ClearTarget(DictionaryWrapper aLicenseManager)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().
                    CheckOp270(
                        GetHandle(),
                        aLicenseManager != null ? aLicenseManager.GetHandle() :
                            IntPtr.Zero,
                        (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        /// <summary>
        /// The host ID object is built from id and hostIDString for this call only and disposed
        /// when Invoke returns. The store's result is returned to the caller.
        /// </summary>
        internal bool RegisterHost(HostIdEnum id, string hostIDString)
        {
            using (var temp3 = new HostIdFeature(GetContext(), id, hostIDString))
            {
                return GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
                {
                    return GetStore().CheckOp288(GetHandle(), temp3.GetHandle(), (IntPtr)GetDispatcher().GetErrorReport());
                }), this);
            }
        }

        internal void SetHostIdType(HostIdEnum id)
        {
            // Uses a VoidCall, so RunOp111 gets no error report pointer and returns nothing. The
            // enum goes to the store as its uint value.
            GetDispatcher().Invoke(new ErrorDispatcher.VoidCall(() =>
            {
                GetStore().RunOp111(GetHandle(), (uint)id);
            }), this);
        }

        internal void SetHostId(HostIdFeature c)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                // Null c maps to IntPtr.Zero, as in SetTarget.
                return GetStore().CheckOp110(GetHandle(), c != null ? c.GetHandle() : IntPtr.Zero, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        public void SetExpiration(uint dirDesignator)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().CheckOp114(GetHandle(), dirDesignator, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        public void SetValidationInterval(ExpirationValidationIntervalEnum toDesignator)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().CheckOp115(GetHandle(), (uint)toDesignator, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        public void SetValidationEnabled(bool state)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.VoidCall(() =>
            {
                GetStore().RunOp105(GetHandle(), state);
            }), this);
        }

        public void SetAutoStart(bool toFlag)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().CheckOp190(GetHandle(), toFlag, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        public void SetRetryOnFailure(bool toFlag)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().CheckOp192(GetHandle(), toFlag, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        internal void SetBackground(bool toFlag)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.VoidCall(() =>
            {
                GetStore().RunOp185(GetHandle(), toFlag);
            }), this);
        }

        internal bool CheckFeature(bool to)
        {
            return GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().CheckOp228(GetHandle(), to, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        internal bool ValidateKey(string fromMark)
        {
            return GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().CheckOp229(GetHandle(), fromMark, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        public void SetHostName(string berId)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().CheckOp237(GetHandle(), berId, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        public void SetProductName(string productKey)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().CheckOp236(GetHandle(), productKey, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        public void SetVersion(string serverName)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().CheckOp238(GetHandle(), serverName, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        public void SetCapabilityOperation(CapabilityRequestOperation mode)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                // The enum's int value is what reaches the store. SetServerInstance converts
                // LicenseServerInstance the same way.
                return GetStore().CheckOp239(GetHandle(), (int)mode, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        public void SetLocale(string enterpriseState)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().CheckOp235(GetHandle(), enterpriseState, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        public void SetServerInstance(LicenseServerInstance toServer)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().CheckOp277(GetHandle(), (int)toServer, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        public void SetOfflineAllowed(bool toClientd)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().CheckOp246(GetHandle(), toClientd, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        public void SetTelemetryEnabled(bool toClientdBlanketAccess)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().CheckOp262(GetHandle(), toClientdBlanketAccess, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        public void SetStrictMode(bool toClientdHasNoDate)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            {
                return GetStore().CheckOp271(GetHandle(), toClientdHasNoDate, (IntPtr)GetDispatcher().GetErrorReport());
            }), this);
        }

        /// <summary>
        /// Acts only when toFlag is true: null and false both return without any store call. When
        /// it is true, ReadFlagState runs through the dispatcher, and the bool it reads is not kept
        /// because this method returns void.
        /// </summary>
        public void ApplyOptionalFlag(bool? toFlag)
        {
            if (toFlag.HasValue)
            {
                if (toFlag.Value)
                {
                    GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(ReadFlagState), this);
                }
            }
        }

        /// <summary>
        /// Reads the flag through GetOp303Bool, which, unlike the CheckOp calls, takes no error
        /// report pointer.
        /// </summary>
        private bool ReadFlagState()
        {
            return GetStore().GetOp303Bool(GetHandle());
        }
    }
}
