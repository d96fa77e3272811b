/*
 * Exposes a license source backed by a server. Each constructor stores a new ServerLicense handle,
 * which loads or acquires the native source depending on isReleased. The getters then read host
 * id, expiry, server URIs, raw data and a server value through the dispatcher and store, using
 * that handle. Constructors without an instance use LicenseServerInstance.Default, and those
 * without a flag use false. Nothing is cached, so every getter call goes back to the store.
 */
#define USE_TRACING

namespace LicenseSources
{
   using System;
   using System.Collections.Generic;
   using VelriVia;

   using App.Licensing.Core;

   internal sealed class ServerLicenseSource : global::App.Licensing.LicenseSource, IHostRecord
   {
      public ServerLicenseSource(IProductContext pClientSession)
         : base(pClientSession, false)
      {
         Initialize(LicenseServerInstance.Default, false);
      }

      public ServerLicenseSource(IProductContext pClientSession, LicenseServerInstance licenseServerInstance)
         : base(pClientSession, false)
      {
         Initialize(licenseServerInstance, false);
      }

      public ServerLicenseSource(IProductContext pClientSession, bool isReleased)
         : base(pClientSession, isReleased)
      {
         Initialize(LicenseServerInstance.Default, isReleased);
      }

      public ServerLicenseSource(IProductContext pClientSession, LicenseServerInstance licenseServerInstance, bool isReleased)
         : base(pClientSession, isReleased)
      {
         Initialize(licenseServerInstance, isReleased);
      }

      protected override void InitializeSource(bool disposing)
      {
      }

      void Initialize(LicenseServerInstance licenseServerInstance, bool isReleased)
      {
         SetHandle(new ServerLicense(GetContext(), licenseServerInstance, isReleased));
      }

      [System.Runtime.CompilerServices.SpecialName]
      public UInt32 GetServerValue() { return QueryServerValue(); }

      UInt32 QueryServerValue()
      {
         return GetDispatcher().Invoke(new ErrorDispatcher.UIntCall(this.QueryServerValueCore), this);
      }

      [System.Runtime.CompilerServices.SpecialName]
      public String GetLicenseInstance()
      {
         String licenseInstance = String.Empty;

         GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().GetLicenseSourceInstance(GetHandle(), out licenseInstance, GetDispatcher().GetErrorReport()); }), this);

         return licenseInstance;
      }

      [System.Runtime.CompilerServices.SpecialName]
      public KeyValuePair<HostIdEnum, String> GetHostEntry()
      {
         IntPtr hostInfoHandle = IntPtr.Zero;

         try
         {
            // An item-not-found error means the source has no host id. That case returns an
            // unknown type with a null string, and any other licensing error is rethrown.
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().GetLicenseSourceHostId(GetHandle(), out hostInfoHandle, GetDispatcher().GetErrorReport()); }), this);
         }
         catch (PublicLicensingException plex)
         {
            if (plex.Code == (int)ErrorCode.FLXERR_ITEM_NOT_FOUND)
            {
               return new KeyValuePair<HostIdEnum, string>(HostIdEnum.ELVAVEL_HOSTID_TYPE_UNKNOWN, null);
            }

            throw;
         }

         // The host type and string are read in two separate dispatcher calls on the host handle
         // obtained above.
         HostIdEnum hostType = (HostIdEnum)GetDispatcher().Invoke(new ErrorDispatcher.UIntCall(() => { return GetStore().GetHostIdType(hostInfoHandle); }), this);
         String hostString = GetDispatcher().Invoke(new ErrorDispatcher.StringCall(() => { return GetStore().GetHostIdString(hostInfoHandle); }), this);

         return new KeyValuePair<HostIdEnum, string>(hostType, hostString);
      }

      [System.Runtime.CompilerServices.SpecialName]
      public DateTime? GetExpirationDate()
      {
         UintPair dateHandle = new UintPair();

         try
         {
            // The store writes the second half before the first. Both halves start at 0, and one
            // specific error code is caught and ignored so that a missing date falls through as
            // zero.
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().a(GetHandle(), out dateHandle.second, out dateHandle.first, GetDispatcher().GetErrorReport()); }), this);
         }
         catch (PublicLicensingException plex)
         {
            if (plex.Code != 0x70000035)
            {
               throw;
            }
         }

         DateTime? retval = null;

         // If both halves are still 0, whether the call succeeded with no date or the ignored
         // error was caught, the result is null instead of a converted date.
         if (dateHandle.first != 0 || dateHandle.second != 0)
         {
            retval = UnixTimeConverter.ToDateTime(dateHandle);
         }

         return retval;
      }

      [System.Runtime.CompilerServices.SpecialName]
      public RenneTia.URIInformation GetServerUris()
      {
         // Both URIs start null, so a field the store does not set stays null.
         RenneTia.URIInformation retval = new RenneTia.URIInformation(null, null);

         GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().GetLicenseSourceServerUris(GetHandle(), out retval.Main, out retval.Backup, GetDispatcher().GetErrorReport()); }), this);

         return retval;
      }

      [System.Runtime.CompilerServices.SpecialName]
      public Byte[] GetRawData()
      {
         Byte[] RawData = null;

         // Returns null when the store call reports false or gives back a null or empty array, so
         // callers need to check only for null.
         if (GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().GetLicenseSourceRawData(GetHandle(), out RawData, GetDispatcher().GetErrorReport()); }), this))
         {
            if (RawData != null && RawData.Length > 0)
            {
               return RawData;
            }
         }

         return null;
      }

      UInt32 QueryServerValueCore()
      {
         uint retval;

         // The store's return value is not examined; the result comes only from the out parameter.
         GetStore().GetLicenseSourceServerValue(GetHandle(), out retval, GetDispatcher().GetErrorReport());

         return retval;
      }
   }

   /// <summary>
   /// Native handle for a server source. Its work happens in the constructor, and InitializeHandle
   /// is left empty.
   /// </summary>
   internal sealed class ServerLicense : App.Licensing.LicenseHandleBase
   {
      public ServerLicense(IProductContext pClientSession, LicenseServerInstance licenseServerInstance, bool isReleased)
         : base(pClientSession, isReleased)
      {
         Initialize(licenseServerInstance, isReleased);
      }

      protected override void InitializeHandle(bool releaseAll)
      {
      }

      void Initialize(LicenseServerInstance licenseServerInstance, bool isReleased)
      {
         // isReleased false loads the server source and true acquires it. The instance enum is
         // passed as its Int32 value.
         if (!isReleased)
         {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().LoadServerSource(out handle, GetServices().GetHandle(), (Int32)licenseServerInstance, GetDispatcher().GetErrorReport()); }), this);
         }
         else
         {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(() => { return GetStore().AcquireServerSource(out handle, GetServices().GetHandle(), (Int32)licenseServerInstance, GetDispatcher().GetErrorReport()); }), this);
         }
      }
   }
}
