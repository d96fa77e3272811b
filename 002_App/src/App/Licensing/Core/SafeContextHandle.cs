/*
 * Wraps a native context pointer in a SafeHandle that starts at the minus-one value and counts
 * both zero and minus-one as invalid. It carries the product context, so code holding only the
 * handle can still reach the dispatcher, transport, engine, cache and settings. Releasing the
 * handle only marks the object disposed; no native free call is made here.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Licensing.Core {
    internal class SafeContextHandle : SafeHandle {
        protected bool isDisposed;
        private readonly IProductContext context;

        public SafeContextHandle(IProductContext context) : base(new IntPtr(-1), true) {
            this.context = context;
        }

        /// <summary>
        /// The implicit conversion hands out the raw pointer, which stays meaningful only while
        /// this handle remains open.
        /// </summary>
        public static implicit operator nint(SafeContextHandle value) => value.handle;

        public override bool IsInvalid {
            get {
                var current = DangerousGetHandle();
                return current == IntPtr.Zero || current == new IntPtr(-1);
            }
        }

        protected internal ErrorDispatcher GetDispatcher() => GetContext().GetState();
        protected internal LicenseTransport GetServices() => GetContext().GetTransport();
        protected internal global::App.Licensing.Storage.LicenseManager GetEngine() => GetContext().GetHostContext();
        protected internal IProductContext GetContext() => context;
        protected internal global::App.Licensing.Storage.ActivationChannel GetStore() => GetContext().GetCache();
        protected internal global::LicenseClient.LicenseManager GetConfiguration() => GetContext().GetSettings();
        protected internal LicenseSourceCollection GetLicenseContext() => GetConfiguration().GetSourceRegistry();

        protected override bool ReleaseHandle() {
            Dispose(false);
            return true;
        }

        protected override void Dispose(bool disposing) {
            if (isDisposed) return;
            GC.SuppressFinalize(this);
            isDisposed = true;
        }
    }
}
