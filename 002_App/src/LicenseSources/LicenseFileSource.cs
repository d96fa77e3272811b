#define USE_TRACING

namespace LicenseSources
{
   using System;
   using System.Collections.Generic;
   using VelriVia;

   using App.Licensing.Core;
   using App.Licensing.Responses;

   /// <summary>
   /// Wraps license file bytes in an OfflineActivation handle and caches the host id and expiry it
   /// reads, until SetIsInvalidated(true) clears them.
   /// </summary>
   internal sealed class LicenseFileSource : global::App.Licensing.LicenseSource, IHostRecord
   {
      //privates
      bool isInvalidated;
      bool isHostIdValid;
      bool isExpirationValid;
      DateTime? expirationDate;

      // note this is could safely be a kvp<int, string> - split out into the two parts so that it is easier for the managed code here to 'see'  - someday we may want to just pass these along.

      KeyValuePair<HostIdEnum, string> hostId = new KeyValuePair<HostIdEnum, string>(HostIdEnum.ELVAVEL_HOSTID_TYPE_UNKNOWN, null);

      public LicenseFileSource(IProductContext pClientSession, Byte[] pdata) : base(pClientSession, false)
      {
         Initialize(pdata, false);
      }

      public LicenseFileSource(IProductContext pClientSession, Byte[] pdata, bool isReleased) : base(pClientSession, isReleased)
      {
         Initialize(pdata, isReleased);
      }

      protected override void InitializeSource(bool disposing)
      {
      }

      void Initialize(Byte[] pdata, bool isReleased)
      {
         // Null or empty data marks the source invalidated, but a handle is still created, so the
         // getters return the empty cached values.
         if (pdata == null || pdata.Length == 0)
         {
            SetIsInvalidated(true);
         }

         // Note that the command data is NOT copied.
         base.SetHandle(new OfflineActivation(GetContext(), pdata, isReleased));
      }

      public void ActivateFromBytes(byte[] pData)
      {
         using (LicenseResponse eData = new LicenseResponse(GetContext(), (global::App.Licensing.TransportHandle)GetContext().GetTransport().GetHandle(), pData))
         {
            ActivateFromRequest(eData);
         }
      }

   // We have to guard against multiple calls to this function on different threads!!!
      public void ActivateFromRequest(LicenseResponse bundle)
      {
         // Serializes concurrent activations on this source; the activation call and the flag
         // reset below must run as one step.
         lock (GetRawValue())
         {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().ProcessCapabilityResponse(GetContext().GetHostContext().GetHandle(), GetContext().GetTransport().GetHandle(), bundle.GetHandle(), GetHandle(), GetDispatcher().GetErrorReport()); }), this);
            // Setting true then false clears the cached host id and expiry, then leaves the source
            // valid so the next getter queries again.
            SetIsInvalidated(true);    // state not yet valid
            SetIsInvalidated(false);
            GetContext().GetSettings().ReturnInvalidLicenses();  // remove the licenses
         }
      }

      [System.Runtime.CompilerServices.SpecialName]
      public KeyValuePair<HostIdEnum, string> GetHostEntry()
      {
         // An invalidated source never queries the store and returns the cleared pair with an
         // unknown type and a null string.
         if (isHostIdValid || isInvalidated)
         {
            return hostId;
         }

         nint hostHandle = IntPtr.Zero;

         HostIdEnum hostType = HostIdEnum.ELVAVEL_HOSTID_TYPE_UNKNOWN;
         string hostString = null;

         // Any store failure surfaces through the dispatcher before the cache flag is set, so a
         // failed read is retried on the next call.
         GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().GetLicenseSourceHostId(GetHandle(), out hostHandle, GetDispatcher().GetErrorReport()); }), this);
         hostType = (HostIdEnum)GetDispatcher().Invoke(new ErrorDispatcher.UIntCall(() => { return GetStore().GetHostIdType((IntPtr)hostHandle); }), this);
         hostString = GetDispatcher().Invoke(new ErrorDispatcher.StringCall(() => { return GetStore().GetHostIdString((IntPtr)hostHandle); }), this);

         // if we've gotten here without an exception - mark the hostid as valid and create a new kvp w/ the dereferenced values
         isHostIdValid = true;
         hostId = new KeyValuePair<HostIdEnum, string>(hostType, hostString);

         return hostId;
      }

      [System.Runtime.CompilerServices.SpecialName]
      public DateTime? GetExpirationDate()
      {
         if (isExpirationValid || isInvalidated)
         {
            return expirationDate;
         }

         UintPair dateHandle = new UintPair();

         // The store error code 0x70000035 is treated as no expiry; every other error is rethrown.
         try // p/invoke can throw (doesn't have the bRaiseException flag) due to other product bugs.
         {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().a(GetHandle(), out dateHandle.second, out dateHandle.first, GetDispatcher().GetErrorReport()); }), this);
         }
         catch (PublicLicensingException plex)
         {
            if (plex.Code != 0x70000035)
            {
               throw;
            }
         }

         // Both halves zero means no date was returned, so expirationDate stays null.
         if (dateHandle.first != 0 || dateHandle.second != 0)
         {
            expirationDate = UnixTimeConverter.ToDateTime(dateHandle);
         }

         // if we've gotten here without an exception - mark the date as valid
         isExpirationValid = true;

         return expirationDate;
      }

      [System.Runtime.CompilerServices.SpecialName]
      public bool IsInvalidated() { return isInvalidated; }

      [System.Runtime.CompilerServices.SpecialName]
      public void SetIsInvalidated(bool value)
      {
         // Invalidation drops both caches; clearing with false leaves them as they are, so their
         // flags decide whether they are queried again.
         isInvalidated = value;
         if (isInvalidated)
         {
            hostId = new KeyValuePair<HostIdEnum, string>(HostIdEnum.ELVAVEL_HOSTID_TYPE_UNKNOWN, null);
            expirationDate = null;

            isHostIdValid = false; // this also marks the host id and the expiry as stale.
            isExpirationValid = false; // ^^
         }
      }
   }
}
