namespace App.Licensing
{
    using System;
    using App.Licensing.Core;
    using VelriVia;

    /// <summary>
    /// Wraps the native response handle.  C# internal class for copy operation functionality.
    /// </summary>
    internal sealed class LicenseResponseHandle : SafeContextHandle
    {
        /// <summary>
        /// Initializes a new instance of the LicenseResponseHandle class.
        /// </summary>
        /// <param name="hConfig">The product context.</param>
        /// <param name="pRsp">The native client response.</param>
        /// <param name="secureData">The secure data to attach.</param>
        internal LicenseResponseHandle(IProductContext hConfig, TransportHandle pRsp, byte[] secureData)
            : base(hConfig)
        {
            // The native handle is created in the constructor, so a failure throws before the
            // object is returned.
            this.CreateRspHandle(pRsp, secureData);
        }

        /// <summary>
        /// Creates a response handle from an API response.
        /// </summary>
        /// <param name="pRsp">The client response.</param>
        /// <param name="secureData">The secure data to attach.</param>
        private void CreateRspHandle(TransportHandle pRsp, byte[] secureData)
        {
            // The status list lives only for this call and collects native status details for any
            // error raised.
            using (StatusListWrapperHandleOwner attribList = new StatusListWrapperHandleOwner(this.GetContext()))
            {
                try
                {
                    this.GetDispatcher().Invoke(
                        new ErrorDispatcher.VoidCall(() =>
                        {
                            // Writes the native handle straight into the SafeHandle field; on
                            // failure the handle is marked invalid so it is never freed.
                            bool boolRsp = this.GetStore().CreateRequestResponseHandle(
                                out this.handle, (IntPtr)pRsp, secureData, attribList.GetHandle().DangerousGetHandle(), (IntPtr)this.GetDispatcher().GetErrorReport());

                            if (!boolRsp)
                            {
                                this.SetHandleAsInvalid();
                            }
                        }),
                        this);
                }
                catch (ElvavelException ex)
                {
                    // Attaches the collected status entries to the exception before rethrowing,
                    // keeping the original stack.
                    ex.SetStatusInformation(attribList.GetStatuses().ConvertAll(x => (IStatusInformation)x));
                    throw;
                }
            }
        }

        /// <summary>
        /// Destructor method to ensure the native resources are released.
        /// </summary>
        /// <param name="disposing">Indicates whether or not to also free managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Makes repeated disposal a no-op.
            if (isDisposed)
            {
                return;
            }

            if (!this.IsInvalid && !this.IsClosed)
            {
                this.GetDispatcher().Invoke(
                    new ErrorDispatcher.BoolCall(() =>
                    {
                        // An error report is passed only when disposing; during finalization
                        // IntPtr.Zero is sent because managed objects may already be gone.
                        bool boolRsp = this.GetStore().FreeRequestResponseHandle(
                            ref this.handle, disposing ? this.GetDispatcher().GetErrorReport().DangerousGetHandle() : IntPtr.Zero);

                        if (boolRsp)
                        {
                            // Marks the handle invalid only after a successful free so it cannot
                            // be released twice.
                            this.SetHandleAsInvalid();
                        }

                        return boolRsp;
                    }),
                    this);
            }

            // The base class is always disposed, even when the native free fails.
            base.Dispose(disposing);
        }
    }
}
