/*
 * Static checks used around activation: matching an activation ID against a pattern, mapping an
 * application name onto its licence feature, and testing feature names and capability replies
 * against the LicenseFeatures descriptions.
 */
using VelriVia;
using SecureRENVOFENSystemTool.src;
using System;
using System.Text.RegularExpressions;

namespace App
{
    public static class LicenseValidator
    {
        public static Boolean IsValidActivationId(String activationId)
        {
            // A new Regex is built on every call. IsMatch accepts a match anywhere in the string
            // unless the pattern itself is anchored, and it throws ArgumentNullException for a
            // null ID.
            Regex pattern = new Regex(Assets.ResourceKeys.Iz());
            return pattern.IsMatch(activationId);
        }

        public static AppConstants.LicenseFeatures? ToLicenseFeature(AppConstants.AppNames appName)
        {
            // A plain numeric cast, so each AppNames value maps to the LicenseFeatures member with
            // the same number, even one with no defined name; the result is never null.
            return (AppConstants.LicenseFeatures?) appName;
        }

        public static bool IsKnownLicenseFeature(String featureName)
        {
            foreach (AppConstants.LicenseFeatures feature in (AppConstants.LicenseFeatures[]) Enum.GetValues(typeof(AppConstants.LicenseFeatures)))
            {
                if (String.Equals(EnumExtensions.GetDescription(feature), featureName, StringComparison.Ordinal))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true at the first feature with a known name and a non-null C(); a reply with no
        /// features gives false.
        /// </summary>
        public static bool HasLicensedFeature(ICapabilityResponse response)
        {
            bool licensed = false;
            foreach (IFeature feature in response.Y())
            {
                if (IsKnownLicenseFeature(((IFeatureInformation) feature).A()))
                {
                    if (feature.C() != null)
                    {
                        licensed = true;
                        break;
                    }
                }
            }

            return licensed;
        }
    }
}
