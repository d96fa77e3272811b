/*
 * Holds the native handle for a license file source, opened in the constructor from the bytes
 * handed in. When isReleased is false the bytes are loaded, otherwise they are acquired, both
 * through the dispatcher. InitializeHandle does nothing.
 */
#define USE_TRACING

namespace LicenseSources
{
	using System;

	using App.Licensing.Core;

   internal sealed class OfflineActivation : App.Licensing.LicenseHandleBase
	{
      public OfflineActivation(IProductContext pClientSession, Byte[] pdata, bool isReleased)
         : base(pClientSession)
		{
         Initialize(pdata, isReleased);
      }

		protected override void InitializeHandle(bool releaseAll)
      {
		}

    void Initialize(Byte[] pData, bool isReleased)
    {
      // A null array is replaced with an empty one, so the store always receives an array.
      if (pData == null)
      {
        pData = new byte[0];
      }

      // Note that the command data is NOT copied.
      if (!isReleased)
      {
        GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().LoadLicenseFileSource(out handle, GetServices().GetHandle(), pData, GetDispatcher().GetErrorReport()); }), this);
      }
      else
      {
        GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().AcquireLicenseFileSource(out handle, GetServices().GetHandle(), pData, GetDispatcher().GetErrorReport()); }), this);
      }
    }
  }
}
