/*
 * Provides a trial license source. Its constructors only forward to the base, and the native
 * handle is created in InitializeSource, which wraps a TrialLicense. That handle's
 * InitializeHandle loads the trial source through the dispatcher when its flag is false and
 * acquires it when the flag is true.
 */
#define USE_TRACING

namespace LicenseSources
{
   using VelriVia;

	using App.Licensing.Core;

   internal sealed class TrialLicenseSource : global::App.Licensing.LicenseSource, RenneTia.ILicenseSourceTrials
	{
	    public TrialLicenseSource(IProductContext pClientSession)
        : base(pClientSession, false)
		{
		}
        public TrialLicenseSource(IProductContext pClientSession, bool isReleased)
        : base(pClientSession, isReleased)
        {
        }

        protected override void InitializeSource(bool disposing)
		{
			// The disposing flag is passed on as the handle's isReleased value.
			SetHandle(new TrialLicense(GetContext(), disposing));
		}
	}

	// A license trial known query.
	internal sealed class TrialLicense : App.Licensing.LicenseHandleBase
	{
		public TrialLicense(IProductContext pClientSession, bool isReleased) : base(pClientSession, isReleased)
		{
		}

		protected override void InitializeHandle(bool releaseAll)
		{
        if (!releaseAll)
        {
          // A false flag takes the load path and a true flag takes the acquire path.
          GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().LoadTrialSource(out handle, GetServices().GetHandle(), GetDispatcher().GetErrorReport()); }), this);
        }
        else
        {
          GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().AcquireTrialSource(out handle, GetServices().GetHandle(), GetDispatcher().GetErrorReport()); }), this);
        }
		}
	}
}
