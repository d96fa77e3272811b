/*
 * Two enums name license sources. LicenseSourceType gives fixed codes 0 to 6 for each source kind,
 * and LicenseSourceOption picks one of three sources; SHOW_SERVERS shares TrustedStorage's value.
 */
namespace VelriVia
{
    public enum LicenseSourceType
    {
        ELVAVEL_LICENSE_SOURCE_UNKNOWN = 0,

        ELVAVEL_LICENSE_SOURCE_BUFFER = 1,

        ELVAVEL_LICENSE_SOURCE_TRUSTED_STORAGE = 2,

        ELVAVEL_LICENSE_SOURCE_TRIALS = 3,

        ELVAVEL_LICENSE_SOURCE_SHORT_CODE = 4,

        ELVAVEL_LICENSE_SOURCE_CERTIFICATE = 5,

        ELVAVEL_LICENSE_SOURCE_SERVED_BUFFER = 6
    }

    public enum LicenseSourceOption
    {
        TrustedStorage,

        /// <summary>
        /// Another name of TrustedStorage.
        /// </summary>
        SHOW_SERVERS = TrustedStorage,

        Trials,

        ShortCode
    }
}
