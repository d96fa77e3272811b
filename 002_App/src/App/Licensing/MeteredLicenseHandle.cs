/*
 * Wraps one native license handle and routes every read, acquisition, return and release of it
 * through the base dispatcher, which runs a delegate that calls the store with the handle field. A
 * handle is either acquired from the store by the first constructor or taken as-is by the second.
 * Queries pass null as the dispatcher's second argument, while acquisition, return, release and
 * the remaining-interval read pass this. After the store reports a successful return or release,
 * the object disposes itself.
 */
namespace App.Licensing
{
   using System;

   using App.Licensing.Core;

   // internal class as proper location for this functionality encourages customers to try and use it
	internal sealed class MeteredLicenseHandle : SafeContextHandle
	{
      public MeteredLicenseHandle(IProductContext pClientSession, String name, String expDate, Int64 count, String versionModel, String vendorString)
         : base(pClientSession)
      {
         Initialize(name, expDate, count, versionModel, vendorString);
      }

		/// <summary>
		/// Takes an existing native handle as it is, without calling the store, so no count
		/// validation or acquisition happens on this path.
		/// </summary>
		public MeteredLicenseHandle(IProductContext pClientSession, IntPtr licenseHandle) : base(pClientSession)
		{
         handle = licenseHandle;
		}

      [System.Runtime.CompilerServices.SpecialName]
      internal Int64 GetCount()
      {
         return base.GetDispatcher().Invoke(new ErrorDispatcher.IntCall(QueryCount), null);
      }

      [System.Runtime.CompilerServices.SpecialName]
      internal Boolean IsMetered()
      {
         return base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(QueryIsMetered), null);
      }

      [System.Runtime.CompilerServices.SpecialName]
      internal Boolean IsReusable()
      {
         return base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(QueryIsReusable), null);
      }

      [System.Runtime.CompilerServices.SpecialName]
      internal UInt32 GetUndoInterval()
      {
         return base.GetDispatcher().Invoke(new ErrorDispatcher.UIntCall(QueryUndoInterval), null);
      }

      [System.Runtime.CompilerServices.SpecialName]
      internal UInt32 GetUndoIntervalRemaining()
      {
         UInt32 ru = 0;

         // ru starts at 0 and is filled through the out parameter inside the delegate, so the
         // value returned after Invoke is whatever the store wrote.
         base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().GetLicenseUndoIntervalRemaining(handle, out ru, GetDispatcher().GetErrorReport()); }), this);

         return ru;
      }

      [System.Runtime.CompilerServices.SpecialName]
      internal Boolean GetConfiguration()
      {
         return base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(QueryIsStale), null);
      }

      void Initialize(String name, String expDate, Int64 count, String versionModel, String vendorString)
      {
         base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() =>
            { 
               // ValidateCount runs before AcquireLicense inside the same delegate, so a rejected
               // count stops the acquisition. The count is then cast to int for the store.
               GetStore().ValidateCount(count);

               return GetStore().AcquireLicense(GetEngine().GetHandle(), out handle, GetLicenseContext().GetHandle(), name, expDate, (int)count,
                  String.IsNullOrEmpty(versionModel) ? String.Empty : versionModel,
                  String.IsNullOrEmpty(vendorString) ? String.Empty : vendorString, 
                  GetDispatcher().GetErrorReport()); 
            }), this);
      }

      internal Boolean ReturnLicense()
      {
         return base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(ReturnHandle), this);
      }

      internal Boolean ReleaseLicense()
      {
         return base.GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(ReleaseHandleCore), this);
      }

		internal void Release()
		{
			Dispose(true);
		}

      protected override void Dispose(Boolean disposing)
      {
         // Skips base disposal when isDisposed is already set, so calling Release after a
         // successful return or release does not dispose a second time.
         if (isDisposed)
         {
				return;
         }
         base.Dispose(disposing);
	   }
      
		Int32 QueryCount()
		{
			return GetStore().GetLicenseCount(handle);
		}

		Boolean QueryIsMetered()
		{
			return GetStore().IsLicenseMetered(handle);
		}

		Boolean QueryIsReusable()
		{
			return GetStore().IsLicenseReusable(handle);
		}

		UInt32 QueryUndoInterval()
		{
			return GetStore().GetLicenseUndoInterval(handle);
		}

		Boolean QueryIsStale()
		{
			return GetStore().aK(handle);
		}

		Boolean ReturnHandle()
		{
         Boolean retval;

         // Picks the multi-seat return when the seat count exceeds License.DefaultCount (1). A
         // count of 5 goes to ReturnMultiSeatLicense and a count of 1 goes to ReturnLicense.
         // GetCount makes its own dispatcher call inside the one already running.
         if (this.GetCount() > global::LicenseClient.License.DefaultCount)
         {
            retval = GetStore().ReturnMultiSeatLicense(GetEngine().GetHandle(), ref handle, GetDispatcher().GetErrorReport());
         }
         else
         {
            retval = GetStore().ReturnLicense(GetEngine().GetHandle(), ref handle, GetDispatcher().GetErrorReport());
         }

			if (retval)
			{
				// Disposes only on success. On failure the handle stays live, so the caller can
				// still release it.
				Dispose(true);
			}
			return retval;
		}

		Boolean ReleaseHandleCore()
		{
			Boolean retval = GetStore().ReleaseLicense(GetEngine().GetHandle(), ref handle, GetDispatcher().GetErrorReport());

			if (retval)
			{
				Dispose(true);
			}

			return retval;
		}
	}
}
