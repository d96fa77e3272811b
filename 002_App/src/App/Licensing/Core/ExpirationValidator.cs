/*
 * Keeps an expiration time and a validation interval in seconds and turns them into a native time
 * monitor created through the context's ActivationChannel. Setting validated to true creates the
 * monitor from the host context handle, the transport handle and both values; setting it to false
 * frees the monitor. The active flag records only what the last create reported, while
 * ReadValidated asks the native monitor directly. Every native call runs through the context's
 * ErrorDispatcher, with this object as the second argument and the dispatcher's error report
 * passed as a pointer.
 */
using System;

namespace App.Licensing.Core
{
    internal sealed class ExpirationValidator
    {
        #region Private Members

        private readonly IProductContext licensingAdapter;

        private bool active = false;
        /// <summary>
        /// Both values default to 86400 seconds (24 hours). They are read only when TMInit creates
        /// the monitor, so changing them later has no effect until validation is switched on again.
        /// </summary>
        private uint expiration = 86400;
        private uint validationInterval = 86400;

        #endregion

        #region Construction & Destruction

        /// <summary>
        /// Private so the class cannot be built without a context, which every native call needs.
        /// </summary>
        private ExpirationValidator()
        {
        }

        public ExpirationValidator(IProductContext licAdapter)
        {
            this.licensingAdapter = licAdapter;
        }

        internal uint GetExpirationSeconds()
        {
            return this.expiration;
        }

        internal void SetExpirationSeconds(uint value)
        {
            this.expiration = value;
        }

        internal uint GetValidationSeconds()
        {
            return this.validationInterval;
        }

        internal void SetValidationSeconds(uint value)
        {
            this.validationInterval = value;
        }

        internal bool IsValidated()
        {
            return this.active;
        }

        /// <summary>
        /// False always leaves active false, even if the native free fails, because the result of
        /// TMCleanup is not used.
        /// </summary>
        internal void SetValidated(bool value)
        {
            if (value == true)
            {
                this.active = this.TMInit(); // ask the native time monitor object to start time monitoring ..
            }
            else
            {
                this.TMCleanup();
                this.active = false;
            }
        }

        /// <summary>
        /// Unlike IsValidated, this asks the native monitor on each call. A failed query also
        /// returns false, so false alone does not tell a failed query from a monitor that is not
        /// validated.
        /// </summary>
        internal bool ReadValidated()
        {
            bool validated = false;

            if (!this.QueryValidated(ref validated))
            {
                return false;
            }

            return validated;
        }

        /// <summary>
        /// Stores both values before switching validation on, because TMInit reads the fields. The
        /// result is whether the native monitor was created.
        /// </summary>
        internal bool Configure(uint expirationSeconds, uint validationSeconds)
        {
            this.SetExpirationSeconds(expirationSeconds);
            this.SetValidationSeconds(validationSeconds);
            this.SetValidated(true);

            return this.IsValidated();
        }

        #endregion;

        #region Native Interop

        private ErrorDispatcher Dispatcher()
        {
            return this.licensingAdapter.GetState();
        }

        private Boolean TMInit()
        {
            return this.Dispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate()
            {
                return this.licensingAdapter.GetCache().CreateTimeMonitor((IntPtr)this.licensingAdapter.GetHostContext().GetHandle(),
                                                                          (IntPtr)this.licensingAdapter.GetTransport().GetHandle(),
                                                                          this.expiration,
                                                                          this.validationInterval,
                                                                          (IntPtr)this.Dispatcher().GetErrorReport());
            }), this);
        }

        private Boolean TMCleanup()
        {
            return this.Dispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate()
            {
                return this.licensingAdapter.GetCache().FreeTimeMonitor((IntPtr)this.licensingAdapter.GetHostContext().GetHandle(),
                                                                        (IntPtr)this.Dispatcher().GetErrorReport());
            }), this);
        }

        /// <summary>
        /// The delegate writes state through its out argument. That value is copied to validated
        /// after Invoke, whatever Invoke returned.
        /// </summary>
        private Boolean QueryValidated(ref bool validated)
        {
            bool state = false;

            bool ret = this.Dispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate()
            {
                return this.licensingAdapter.GetCache().QueryTimeMonitor((IntPtr)this.licensingAdapter.GetHostContext().GetHandle(),
                                                                         out state,
                                                                         (IntPtr)this.Dispatcher().GetErrorReport());
            }), this);

            validated = state;
            return ret;
        }

        #endregion;
    }
}
