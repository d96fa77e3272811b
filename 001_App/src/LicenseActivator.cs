/*
 * Keeps one licence store per management card, keyed by MAC address and opened lazily under the
 * application data directory, and drives activation, synchronisation and renewal through
 * CapabilityService. ActivateLicense and SyncLicense both send a request and apply the reply, then
 * call UpdateExpiration to copy the expiry date and licence flags for the card's application onto
 * the RenvofenDevice. RenewIfExpiring reads those copied values to decide whether to sync again. The
 * store cache lives in this instance, so calls share a card's store only through the same
 * LicenseActivator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VelriVia;
using SecureRENVOFENSystemTool.src;

namespace App
{
    public class LicenseActivator
    {
        private readonly ActivityLogger logger;

        private readonly FirmwareInspector inspector;

        /// <summary>
        /// Opened stores keyed by mac_address. An entry is added only after setup completes, so a
        /// store whose setup threw is opened again on the next call.
        /// </summary>
        private readonly Dictionary<String, ILicensing> licensings = new Dictionary<String, ILicensing>();

        public LicenseActivator(ActivityLogger logger, FirmwareInspector inspector)
        {
            this.logger = logger;
            this.inspector = inspector;
        }

        /// <summary>
        /// Returns null when the device or its MAC address is missing or TokenStore.PrimaryToken is
        /// null. Otherwise it returns the cached store or opens and caches a new one, so repeated
        /// calls for one MAC never reopen it.
        /// </summary>
        private ILicensing GetLicensing(RenvofenDevice device)
        {
            if ((device == null) || (device.QueryData?.mac_address == null))
            {
                return null;
            }

            String macAddress = device.QueryData.mac_address;

            if (licensings.ContainsKey(macAddress))
            {
                return licensings[macAddress];
            }

            // The MAC is appended to AppDataDirectory with no separator, so each card gets its own
            // folder only if that constant ends in a path separator; for example, MAC AABBCCDDEEFF
            // then gives a subfolder named AABBCCDDEEFF.
            String storagePath = AppConstants.AppDataDirectory + macAddress;

            if (!Directory.Exists(storagePath))
            {
                Directory.CreateDirectory(storagePath);
            }

            ILicensing licensing = null;
            try
            {
                String identity = TokenStore.PrimaryToken;
                if (identity == null)
                {
                    logger.Log(logger.GetEntries().Checks()[26]);
                    return null;
                }

                // The token is Base64 text decoded to bytes here; malformed text throws
                // FormatException, which is not caught, so nothing is cached.
                licensing = LicensingFactory.GetLicensing(System.Convert.FromBase64String(identity), storagePath, macAddress);

                licensing.A().y();

                ILicenseManager manager = licensing.A();

                manager.B(Assets.ResourceKeys.Iy());
                manager.b(Assets.ResourceKeys.IZ());

                // When I() is true afterwards, the card is only logged with entry 40; the store is
                // still cached and returned.
                manager.EnableClockWindbackDetection(21600, 120);
                if (manager.I())
                {
                    logger.Log(logger.GetEntries().Checks()[40], device.Address);
                }

                licensings.Add(macAddress, licensing);
            }
            catch (DllNotFoundException e)
            {
                // A missing native library is logged and rethrown, so ActivateAll and the public
                // methods stop at the first card instead of skipping it.
                logger.Log(logger.GetEntries().Checks()[24]);
                throw e;
            }
            return licensing;
        }

        /// <summary>
        /// Opens or creates every device's store without contacting the server. Devices without a
        /// MAC address get no store, and a null PrimaryToken logs entry 26 once for each device.
        /// </summary>
        public void ActivateAll(ICollection<RenvofenDevice> devices)
        {
            foreach (RenvofenDevice device in devices)
            {
                GetLicensing(device);
            }
        }

        /// <summary>
        /// Records activationId on the device only when the reply has a known feature with a
        /// non-null C(). An unlicensed device whose reply has no status messages and no features is
        /// logged with entry 34, the same entry ApplyCapabilityResponse uses for BadActivationID.
        /// </summary>
        public void ActivateLicense(RenvofenDevice device, String activationId)
        {
            ILicensing licensing = GetLicensing(device);
            if (licensing == null)
            {
                logger.Log(logger.GetEntries().Checks()[25], device.Address);
                return;
            }

            try
            {
                ICapabilityRequestData request = CapabilityService.BuildCapabilityRequest(licensing, activationId);

                logger.Log(logger.GetEntries().Checks()[37], device.Address);

                byte[] responseData = CapabilityService.SendCapabilityRequest(request);
                ICapabilityResponse response = CapabilityService.ApplyCapabilityResponse(licensing, device, responseData, logger);

                if (LicenseValidator.HasLicensedFeature(response))
                {
                    device.ActivationID = activationId;
                }
                else if (!(device.IsLicensed()) && (response.S().Count == 0) && (response.Y().Count == 0))
                {
                    logger.Log(logger.GetEntries().Checks()[34], device.Address);
                }

                LogActivatedFeatures(device, response);
                UpdateExpiration(device);
                if (device.HasMismatchedLicense)
                {
                    logger.Log(logger.GetEntries().Checks()[27], device.Address);
                }
            }
            catch (ServerResponseException)
            {
                // Server errors are logged and swallowed. Any other exception is logged against
                // the card and rethrown, whereas SyncLicense swallows both kinds.
                logger.Log(logger.GetEntries().Checks()[36]);
            }
            catch (System.Exception)
            {
                logger.Log(logger.GetEntries().Checks()[35], device.Address);
                throw;
            }
        }

        /// <summary>
        /// Sends a request with no activation ID and compares the selected feature's expiry, read
        /// from the store before and after the reply is applied. It logs one of four outcomes:
        /// changed date, newly present date, unchanged date, or no date either time. A date that
        /// was present before but is gone afterwards matches no branch and logs nothing.
        /// </summary>
        public void SyncLicense(RenvofenDevice device)
        {
            logger.Log(logger.GetEntries().Checks()[28], device.Address);
            ILicensing licensing = GetLicensing(device);
            if (licensing == null)
            {
                logger.Log(logger.GetEntries().Checks()[25], device.Address);
                return;
            }
            DateTime? previousExpiration = GetExpirationDate(licensing);

            try
            {
                byte[] responseData = CapabilityService.SendCapabilityRequest(CapabilityService.BuildCapabilityRequest(licensing, null));

                CapabilityService.ApplyCapabilityResponse(licensing, device, responseData, logger);

                DateTime? currentExpiration = GetExpirationDate(licensing);
                // For example, a later date after the sync than before logs entry 44 with the new
                // date first and the old one second.
                if (currentExpiration.HasValue && previousExpiration.HasValue && currentExpiration != previousExpiration)
                {
                    logger.Log(logger.GetEntries().Checks()[44], device.Address, currentExpiration, previousExpiration);
                }
                else if (currentExpiration.HasValue && !(previousExpiration.HasValue))
                {
                    logger.Log(logger.GetEntries().Checks()[43], device.Address, currentExpiration);
                }
                else if (previousExpiration.HasValue && (previousExpiration == currentExpiration))
                {
                    logger.Log(logger.GetEntries().Checks()[38], device.Address);
                }
                else if (!previousExpiration.HasValue && !(currentExpiration.HasValue))
                {
                    logger.Log(logger.GetEntries().Checks()[39], device.Address);
                }
                UpdateExpiration(device);
                if (device.HasMismatchedLicense)
                {
                    logger.Log(logger.GetEntries().Checks()[27], device.Address);
                }
            }
            catch (ServerResponseException e)
            {
                logger.Log(logger.GetEntries().Checks()[36]);
            }
            catch (System.Exception)
            {
                logger.Log(logger.GetEntries().Checks()[35], device.Address);
            }
        }

        /// <summary>
        /// Refreshes each device's expiry fields from its local store only; no capability request
        /// is sent to the server.
        /// </summary>
        public void SyncAll(ICollection<RenvofenDevice> devices)
        {
            foreach (RenvofenDevice device in devices)
            {
                UpdateExpiration(device);
            }
        }

        /// <summary>
        /// Clears LicenseExpirationDate, then walks every feature in the store. An acquirable
        /// feature matching the card's application sets the date from C() and marks the device
        /// licensed, with the last such feature winning. An acquirable feature whose name belongs
        /// to another known LicenseFeatures member sets HasMismatchedLicense. When I() is true the
        /// date stays null, and this method never resets either flag to false.
        /// </summary>
        public void UpdateExpiration(RenvofenDevice device)
        {
            ILicensing? licensing = GetLicensing(device);
            if (licensing != null)
            {
                device.LicenseExpirationDate = null;

                foreach (IFeature feature in licensing.A().GetFeatureCollection(LicenseSourceOption.SHOW_SERVERS))
                {
                    if (IsFeatureSelected(((IFeatureInformation) feature).A()) && !(licensing.A().I()) && (feature.ValidStatusForAcquisition() == ErrorCode.Success))
                    {
                        DateTime? expiration = feature.C();
                        device.LicenseExpirationDate = expiration;
                        device.HasBeenLicensed = true;
                    }
                    else if ((ContainsFeatureName(((IFeatureInformation) feature).A()) && !(licensing.A().I()) && (feature.ValidStatusForAcquisition() == ErrorCode.Success)))
                    {
                        device.HasMismatchedLicense = true;
                    }
                }
            }
        }

        /// <summary>
        /// Syncs when the stored expiry is under fourteen days away or already past. For example,
        /// an expiry ten days from now is earlier than now plus 14 days, so SyncLicense runs. It
        /// also syncs a device that was licensed before but now has no date and no mismatch. A
        /// store for which I() is true returns before either check.
        /// </summary>
        public void RenewIfExpiring(RenvofenDevice device)
        {
            DateTime now = DateTime.Now;

            ILicensing? licensing = GetLicensing(device);
            if ((licensing != null) && (licensing.A().I()))
            {
                return;

            }

            if (((device != null)) && (device.LicenseExpirationDate != null) && ((now.AddDays(14) > device.LicenseExpirationDate)))
            {
                SyncLicense(device);
                return;
            }

            if ((device != null) && device.LicenseExpirationDate == null && (!device.HasMismatchedLicense && device.HasBeenLicensed))
            {
                SyncLicense(device);
            }
        }

        /// <summary>
        /// Logs entry 31 only for features in this reply that match the card's application and have
        /// a non-null C().
        /// </summary>
        private void LogActivatedFeatures(RenvofenDevice device, ICapabilityResponse response)
        {
            foreach (IFeature feature in response.Y())
            {
                if (IsFeatureSelected(((IFeatureInformation) feature).A()))
                {
                    if (feature.C() != null)
                    {
                        logger.Log(logger.GetEntries().Checks()[31], ((IFeatureInformation) feature).A(), device.Address, feature.C());
                    }
                }
            }
        }

        /// <summary>
        /// Casts the inspector's application name straight to LicenseFeatures, so the two enums
        /// must share numeric values. The name comparison is ordinal and therefore case-sensitive.
        /// </summary>
        public bool IsFeatureSelected(String featureName)
        {
            return String.Equals(EnumExtensions.GetDescription((Enum) (AppConstants.LicenseFeatures) inspector.GetAppName()), featureName, StringComparison.Ordinal);
        }

        /// <summary>
        /// True if any LicenseFeatures member's description equals the name exactly; this is the
        /// same test as LicenseValidator.IsKnownLicenseFeature.
        /// </summary>
        public static bool ContainsFeatureName(String featureName)
        {
            foreach (Object value in Enum.GetValues(typeof(AppConstants.LicenseFeatures)))
            {
                if (String.Equals(EnumExtensions.GetDescription((Enum) value), featureName, StringComparison.Ordinal))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Stops at the first matching acquirable feature and changes nothing on the device, so
        /// SyncLicense can compare dates without side effects. Returns null for a null store or
        /// when no feature matches.
        /// </summary>
        private DateTime? GetExpirationDate(ILicensing licensing)
        {
            DateTime? expiration;
            expiration = null;
            if (licensing != null)
            {
                foreach (IFeature feature in licensing.A().GetFeatureCollection(LicenseSourceOption.SHOW_SERVERS))
                {
                    if (IsFeatureSelected(((IFeatureInformation) feature).A()) && !(licensing.A().I()) && (feature.ValidStatusForAcquisition() == ErrorCode.Success))
                    {
                        expiration = feature.C();
                        break;
                    }
                }
            }

            return expiration;
        }
    }
}
