#define USE_TRACING

namespace LicenseClient
{
   using System;
   using System.Text;
   using VelriVia;

   using App.Licensing;
   using App.Licensing.Core;

	// Represents an entitled license as handed back to the customer application.  Contains the basic
   // properties, but does not provide direct information on specific entitlements.
	// A null parameter means that no value was acquired from the specific attribute.
	internal sealed class License : LicenseContextBase, global::LicenseSources.ILicenseSource, ILicense, IExtendedLicensingAttributes, IDisposable
	{
		public DateTime? C() => Expiration;

      // constant for comma & space
      const string m_comma = ", ";

      // constant for tab
      const string m_tab = "     ";

		// Constant for a version that represents no specific version is available.
		internal const string DefaultVersion = "0.0";

      // constant for the string value for permanent licenses
      internal const string PerpetualLabel = "permanent";

      // identifier to determine if it is a good idea to fire off an n query.
      internal const Int64 DefaultCount = 1;
      

      /// <summary>
      /// Creates a new native license from these values and registers it with the context settings;
      /// the handle-based constructor below registers nothing.
      /// </summary>
      public License(IProductContext pClientSession, String name, String expDate, Int64 count, string strVersion, string strVendor)
         : base(pClientSession)
      {
         Initialize(name, expDate, count, strVersion, strVendor);
      }

      public License(IProductContext pClientSession, String name, String expDate, Int64 count)
         : base(pClientSession)
      {
         Initialize(name, expDate, count, null, null);
      }

      internal License(IProductContext pClientSession, IntPtr licenseHandle) : base(pClientSession)
		{
			Initialize(licenseHandle);
		}

		protected override void DisposeCore(bool isReleased)
		{
         base.DisposeCore(isReleased);
		}

		void Initialize(String name, String expDate, Int64 count, string strVersion, string strVendor)
		{
			// Note that the name is copied to a managed string by another member of the API,
			// so there is no real reason for it to be stored.
			SetHandle(new MeteredLicenseHandle(base.GetContext(), name, expDate, count, strVersion, strVendor));

         base.GetContext().GetSettings().AddLicense(this);
		}

		void Initialize(IntPtr licenseHandle)
		{
         SetHandle(new MeteredLicenseHandle(base.GetContext(), licenseHandle));
		}

		[System.Runtime.CompilerServices.SpecialName]
      public String Name { get {return GetDispatcher().Invoke(new ErrorDispatcher.StringCall(QueryName), this); } }

		// Returns the number of seats (licensed instances) associated with the license.
		[System.Runtime.CompilerServices.SpecialName]
      public Int64 Count { get { return ((MeteredLicenseHandle)GetHandle()).GetCount(); }  }

      [System.Runtime.CompilerServices.SpecialName]
      public Boolean IsMetered { get { return ((MeteredLicenseHandle)GetHandle()).IsMetered(); } }

      [System.Runtime.CompilerServices.SpecialName]
      public Boolean IsMeteredReusable { get { return ((MeteredLicenseHandle)GetHandle()).IsReusable(); } }

		// Returns the version of the license.
		[System.Runtime.CompilerServices.SpecialName]
      public String Version { get { return GetDispatcher().Invoke(new ErrorDispatcher.StringCall(QueryVersion), this); } }

		// Returns the start date of this license.
		[System.Runtime.CompilerServices.SpecialName]
      public DateTime? Issued { get { return GetDispatcher().Invoke(new ErrorDispatcher.DateTimeCall(QueryIssued), this); } }

		// Returns whether or not this is a perpetual (never-expiring) license.
		[System.Runtime.CompilerServices.SpecialName]
      public Boolean IsPerpetual { get { return GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(QueryIsPerpetual), this); } }

		// Returns the expiration date of this license (which has precedence over feature-specific
		// start dates or expiration dates).
		[System.Runtime.CompilerServices.SpecialName]
      public DateTime? Expiration { get { if (IsPerpetual) return null; return GetDispatcher().Invoke(new ErrorDispatcher.DateTimeCall(QueryExpiration), this); } }

      // Returns the vendor-defined string, if present, otherwise null.
      [System.Runtime.CompilerServices.SpecialName]
      public String VendorString { get { return GetDispatcher().Invoke(new ErrorDispatcher.StringCall(QueryVendorString), this); } }

      [System.Runtime.CompilerServices.SpecialName]
		// Returns the name of the issuer of this license, if defined, otherwise null.
      public String Issuer { get { return GetDispatcher().Invoke(new ErrorDispatcher.StringCall(QueryIssuer), this); } }

		// Returns the notice associated with this license, if defined, otherwise null.
		[System.Runtime.CompilerServices.SpecialName]
      public String Notice { get { return GetDispatcher().Invoke(new ErrorDispatcher.StringCall(QueryNotice), this); } }

		// Returns the serial number associated with this license, if defined, otherwise null.
		[System.Runtime.CompilerServices.SpecialName]
      public String SerialNumber { get { return GetDispatcher().Invoke(new ErrorDispatcher.StringCall(QuerySerialNumber), this); } }

		// Returns the start date associated with this license, if defined, otherwise null.
		[System.Runtime.CompilerServices.SpecialName]
      public DateTime? StartDate { get { return GetDispatcher().Invoke(new ErrorDispatcher.DateTimeCall(QueryStartDate), this); } }

      // Returns the vendor-defined Requestor ID associated with this license, if defined, otherwise null.
      [System.Runtime.CompilerServices.SpecialName]
      public String RequestorID { get { return GetDispatcher().Invoke(new ErrorDispatcher.StringCall(QueryRequestorId), this); } }

      // Returns the vendor-defined Acquisition ID associated with this license, if defined, otherwise null.
      [System.Runtime.CompilerServices.SpecialName]
      public String AcquisitionID { get { return GetDispatcher().Invoke(new ErrorDispatcher.StringCall(QueryAcquisitionId), this); } }

		[System.Runtime.CompilerServices.SpecialName]
      public TimeSpan? MeteredUndoInterval
		{
			get
			{
             // There is an undo interval only for metered, non-reusable licenses; every other kind
             // gives null.
             if (!((MeteredLicenseHandle)GetHandle()).IsMetered() || ((MeteredLicenseHandle)GetHandle()).IsReusable())
             {
					return null;
				}

             UInt32 consumptionInterval = ((MeteredLicenseHandle)GetHandle()).GetUndoInterval();

				// A zero interval means no undo window, so null is returned rather than a zero
				// TimeSpan.
				if (consumptionInterval <= 0)
				{
					return null;
				}

             // The interval is in seconds; each second is 10,000,000 ticks, so 90 becomes
             // 900,000,000 ticks, which is 1.5 minutes.
             return new TimeSpan(consumptionInterval * TimeSpan.TicksPerSecond);	// returns seconds
			}
		}

      [System.Runtime.CompilerServices.SpecialName]
      public TimeSpan? UndoIntervalRemaining
      {
         get
         {
            TimeSpan? undoInterval = MeteredUndoInterval;

            if (undoInterval == null)
            {
               return null;
            }

            // The remaining seconds are converted with the same tick factor; this is read only
            // when an undo interval exists.
            return new TimeSpan(((MeteredLicenseHandle)this.GetHandle()).GetUndoIntervalRemaining() * TimeSpan.TicksPerSecond);
         }
      }

		[System.Runtime.CompilerServices.SpecialName]
      public Boolean IsStale
		{
			get
			{
				return (IsHandleInvalid() || ((MeteredLicenseHandle)(object)GetHandle()).GetConfiguration());
			}
		}

      [System.Runtime.CompilerServices.SpecialName]
      public Boolean IsReturnable
      {
         get
         {
            // Invalid or stale licenses can never be returned.
            if (IsHandleInvalid() || this.IsStale)
            {
               return false;
            }

            // check the pertinenties
            Boolean isMetered = IsMetered;
            Boolean isReusable = IsMeteredReusable;

            // Unmetered or reusable metered licenses are always returnable.
            if (!isMetered || isReusable)
            {
               return true;
            }

             // A metered, non-reusable license can be returned only while its undo window is open:
             // a nonzero interval and nonzero time remaining.
             if (((MeteredLicenseHandle)GetHandle()).GetUndoInterval() == 0 || ((MeteredLicenseHandle)GetHandle()).GetUndoIntervalRemaining() == 0) 
             {
             // there isn't a time period, or the time period has elapsed
                return false;
             }
             else
             {
                return true;
             }
         }
      }

      [System.Runtime.CompilerServices.SpecialName]
		public Boolean IsValid
		{
			get
			{
             return !IsHandleInvalid();
			}
		}

      /// <summary>
      /// One static lock for all licenses, so return, release and disposal never run at the same
      /// time on any handle.
      /// </summary>
      static readonly object s_returnMonitor = new object();

		// Based on the consumption style of the license as well as other factors (sourcing types,
		// expiration dates, etc), returns the license back to the client (such as the case where
		// there are local so many instances of the license, and the license can be returned to the pool.
		// This routine should be used to adhere to the licensing agreement, if in fact the license can
		// be returned.
		public Boolean ReturnLicense()
		{
         // Checks for an invalid handle before taking the lock, then checks again inside it,
         // because another thread may have returned the license in between.
         if (IsHandleInvalid())
            return false;

			lock (s_returnMonitor)
			{
             if (!IsHandleInvalid() && ((MeteredLicenseHandle)GetHandle()).ReturnLicense())
				{
               // A successful return disposes the native handle, and the license is then removed
               // from the context settings.
               base.GetContext().GetSettings().RemoveLicense(this);
					return true;
				}
			}

			return false;
		}

      // The licenses are always released when the license is returned - that is what 'return' does.
      // All licenses may be released because stale = !notreleased.
      public Boolean ReleaseLicense()
      {
         if (IsHandleInvalid())
         {
            return false;
         }

         // Valid, unmetered licenses go through the normal return path; stale or metered ones use
         // the release call.
         if (!IsStale && !IsMetered)
         {
            return ReturnLicense();
         }

         lock (s_returnMonitor)
         {
            if (!IsHandleInvalid() && ((MeteredLicenseHandle)GetHandle()).ReleaseLicense())
            {
               base.GetContext().GetSettings().RemoveLicense(this);
               return true;
            }
         }

         return false;
      }

      /// <summary>
      /// Disposes the native handle under the shared lock, unless it is already invalid.
      /// </summary>
      internal void GetContext()
      {
	      if (IsHandleInvalid() == false)
         {
            lock (s_returnMonitor)
            {
               if (IsHandleInvalid() == false)
               {
                  ((MeteredLicenseHandle)GetHandle()).Release();
               }
            }
         }
      }

		[System.Runtime.CompilerServices.SpecialName]
		internal String GetConfiguration() { return "Tu much tu handle."; }

		// Returns a simple string representation of the license (in human-readable, English description).
		public override string ToString()
		{
			if (IsHandleInvalid())
			{
				// An invalid handle cannot be queried, so the base ToString is used instead.
				return base.ToString ();
			}

			StringBuilder info = new StringBuilder();

			info.Append(Name);
         info.Append(m_comma);
			info.Append(Version);
         info.Append(m_comma);

			if (IsPerpetual)
			{
				info.Append(global::App.Licensing.Core.Localizer.Localize(PerpetualLabel));
			}
			else if (Expiration.HasValue)
			{
				// IsPerpetual is checked first because Expiration returns null for perpetual
				// licenses.
				info.Append(Expiration.Value.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern));
			}

         info.Append(m_comma);
			info.Append(Count.ToString ());
			
			if (IsMetered)
			{
            info.Append(m_comma);
            info.Append(String.Format(global::App.Licensing.Core.Localizer.Localize("Model=metered{0}"), IsMeteredReusable ? " reusable" : String.Empty));

				TimeSpan? span = MeteredUndoInterval;

				if (span.HasValue)
				{
					// A zero interval is never printed; MeteredUndoInterval already gives null for
					// it.
					if (span.Value.TotalSeconds > 0)
               {
                  info.Append(m_comma);
                  info.Append(String.Format(global::App.Licensing.Core.Localizer.Localize(" Undo Interval={0}"), span.Value.TotalSeconds));
					}
				}
			}

         if (!String.IsNullOrEmpty(this.VendorString))
         {
            info.Append(m_comma);
            info.Append(String.Format(global::App.Licensing.Core.Localizer.Localize("Vendor String={0}"), this.VendorString)); 
         }

         if (!String.IsNullOrEmpty(Issuer))
         {
            info.Append(m_comma);
            info.Append(String.Format(global::App.Licensing.Core.Localizer.Localize("Issuer={0}"), Issuer)); 
         }

         if (this.Issued != null)
         {
            info.Append(m_comma);
            info.Append(String.Format(global::App.Licensing.Core.Localizer.Localize("Issued={0}"), Issued.Value.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern))); 
         }

         if (!String.IsNullOrEmpty(Notice))
         {
            info.Append(m_comma);
            info.Append(String.Format(global::App.Licensing.Core.Localizer.Localize("Notice={0}"), Notice)); 
         }

         if (!String.IsNullOrEmpty(SerialNumber))
         {
            info.Append(m_comma);
            info.Append(String.Format(global::App.Licensing.Core.Localizer.Localize("SN={0}"), SerialNumber)); 
         }

         if (this.StartDate != null)
         {
            info.Append(m_comma);
            info.Append(String.Format(global::App.Licensing.Core.Localizer.Localize("Start={0}"), StartDate.Value.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern))); 
         }

			// Marked "stale" only when the license cannot be returned.
			if (!IsReturnable)
			{
            info.Append(m_comma);
				info.Append(global::App.Licensing.Core.Localizer.Localize("Not returnable"));

            if (IsStale)
            {
               info.Append(global::App.Licensing.Core.Localizer.Localize(" - stale"));
            }
			}

			return info.ToString();
		}

      string QueryName()
      {
         return GetStore().GetLicenseName(GetHandle());
      }

      string QueryVersion()
      {
         return GetStore().GetLicenseVersion(GetHandle());
      }

      DateTime? QueryIssued()
      {
         return GetStore().ParseDateFromHandle(GetStore().GetLicenseIssued(GetHandle()));
      }

      bool QueryIsPerpetual()
      {
         DateTime? expiration = GetStore().ParseDateFromHandle(GetStore().M(GetHandle()));

         // A perpetual license is stored with an expiration equal to
         // ActivationChannel.MinimumDate.
         return expiration == global::App.Licensing.Storage.ActivationChannel.MinimumDate;
      }

      DateTime? QueryExpiration()
      {
         return GetStore().ParseDateFromHandle(GetStore().M(GetHandle()));
      }

      string QueryVendorString()
      {
         return GetStore().GetLicenseVendorString(GetHandle());
      }

      string QueryIssuer()
      {
         return GetStore().GetLicenseIssuer(GetHandle());
      }

      string QueryNotice()
      {
         return GetStore().GetLicenseNotice(GetHandle());
      }

      string QuerySerialNumber()
      {
         return GetStore().GetLicenseSerialNumber(GetHandle());
      }

      DateTime? QueryStartDate()
      {
         return GetStore().ParseDateFromHandle(GetStore().GetLicenseStartDate(GetHandle()));
      }

      string QueryRequestorId()
      {
         return GetStore().GetLicenseRequestorId(GetHandle());
      }

      string QueryAcquisitionId()
      {
         return GetStore().GetLicenseAcquisitionId(GetHandle());
      }
	}
}
