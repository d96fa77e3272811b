/*
 * Holds the product context that licensing wrappers derive from and exposes shortcuts to its
 * settings, source registry, cache, transport and error dispatcher, each resolved through the
 * context again on every call. A derived object gets its native handle through SetHandle after
 * construction. IsHandleInvalid and ThrowIfDisposed read that handle, and Dispose releases it
 * through DisposeCore, which a subclass may override.
 */
using System;

namespace App.Licensing.Core {
    internal abstract class LicenseContextBase : IDisposable {
        private readonly IProductContext context;
        protected bool isDisposed;
        private SafeContextHandle handle;

        private LicenseContextBase() {
        }

        /// <summary>
        /// Rejects a null context at construction, so every getter below can dereference it without
        /// a check.
        /// </summary>
        protected LicenseContextBase(IProductContext context) {
            if (context == null) {
                throw new VelriVia.InvalidParameterException(
                    Localizer.Localize("Context cannot be null"));
            }
            this.context = context;
        }

        protected internal IProductContext GetContext() => context;
        protected internal global::LicenseClient.LicenseManager GetConfiguration() => GetContext().GetSettings();
        protected internal LicenseSourceCollection GetLicenseContext() => GetConfiguration().GetSourceRegistry();
        protected internal global::App.Licensing.Storage.ActivationChannel GetStore() => GetContext().GetCache();
        protected internal LicenseTransport GetServices() => GetContext().GetTransport();
        protected internal ErrorDispatcher GetDispatcher() => GetContext().GetState();

        /// <summary>
        /// Treats a missing handle, a zero or minus-one pointer, and a handle that the SafeHandle
        /// reports as invalid or closed as unusable. For example, a handle still holding its
        /// minus-one starting value returns true.
        /// </summary>
        public bool IsHandleInvalid() {
            if (GetHandle() == null) return true;

            var current = GetHandle().DangerousGetHandle();
            return current == IntPtr.Zero ||
                   current == new IntPtr(-1) || GetHandle().IsInvalid ||
                   GetHandle().IsClosed;
        }

        protected void ThrowIfDisposed() {
            if (handle.IsInvalid) {
                throw new ObjectDisposedException(GetType().Name,
                    Localizer.Localize("An attempt was made to call a method on an object that has been previously disposed."));
            }
        }

        /// <summary>
        /// The isDisposed flag makes the body take effect at most once. The handle is disposed only
        /// on the explicit path (disposing true) and only when one was set.
        /// </summary>
        protected virtual void DisposeCore(bool disposing) {
            if (isDisposed) return;
            if (disposing && handle is not null) {
                handle.Dispose();
            }
            isDisposed = true;
            GC.SuppressFinalize(this);
        }

        public SafeContextHandle GetHandle() => handle;
        public void SetHandle(SafeContextHandle value) => handle = value;

        public void Dispose() {
            DisposeCore(true);
        }
    }
}
