/*
 * Provides a short-code license source. Its constructors only forward to the base, and the native
 * handle is created in InitializeSource, which wraps a ShortCodeLicense. That handle's
 * InitializeHandle loads the source through the dispatcher when its flag is false and acquires it
 * when the flag is true.
 */
#define USE_TRACING

namespace LicenseSources
{
   using VelriVia;

	using App.Licensing.Core;

   internal sealed class ShortCodeLicenseSource : global::App.Licensing.LicenseSource, RenneTia.ILicenseSourceShortCode
	{
	    public ShortCodeLicenseSource(IProductContext pClientSession)
        : base(pClientSession, false)
		{
		}
        public ShortCodeLicenseSource(IProductContext pClientSession, bool isReleased)
        : base(pClientSession, isReleased)
        {
        }

        protected override void InitializeSource(bool disposing)
		{
			// The disposing flag is passed on as the handle's isReleased value.
			SetHandle(new ShortCodeLicense(GetContext(), disposing));
		}
	}

	// an lwr known query
	internal sealed class ShortCodeLicense : App.Licensing.LicenseHandleBase
	{
		public ShortCodeLicense(IProductContext pClientSession, bool isReleased) : base(pClientSession, isReleased)
		{
		}

		protected override void InitializeHandle(bool releaseAll)
		{
        if (!releaseAll)
        {
          // A false flag takes the load path and a true flag takes the acquire path.
          GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().LoadShortCodeSource(out handle, GetServices().GetHandle(), GetDispatcher().GetErrorReport()); }), this);
        }
        else
        {
          GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().AcquireShortCodeSource(out handle, GetServices().GetHandle(), GetDispatcher().GetErrorReport()); }), this);
        }
	    }
	}
}
