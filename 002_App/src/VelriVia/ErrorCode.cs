/*
 * Gives each error number the native error object reports a symbolic name and a short Description
 * text, so callers can compare an exception's Code against a name instead of a bare number.
 * Callers cast a member to int for that comparison, as ServerLicenseSource.GetHostEntry does with
 * FLXERR_ITEM_NOT_FOUND. That means a member's number, not its name or its place in the list, is
 * what must match the reported code. Members are not declared in numeric order, and some numbers
 * inside the run have no member.
 */
using App.Licensing.Core;

namespace VelriVia
{
    /// <summary>
    /// Codes the native error object reports. The three success names share the value 0. Public
    /// failures lie in the 0x70000000 range (ErrorCategory.FLXERRCAT_PUBLIC); 0x7000001C,
    /// 0x70000035 and 0x70000067 are fixed by their callers, the other numbers are this project's
    /// choice and must match the native stand-in.
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// Because three names share 0, ToString or Enum.GetName on a zero value returns just one
        /// of them, and which one is not specified, so match on the number rather than on the name
        /// text.
        /// </summary>
        [Description("Success")]
        FLXERR_SUCCESS = 0,

        [Description("Success")]
        ELVAVEL_SUCCESS = FLXERR_SUCCESS,

        [Description("Success")]
        Success = FLXERR_SUCCESS,

        /// <summary>
        /// Every failure member lies above 0x70000000, yet still below int.MaxValue, so the (int)
        /// casts callers use stay positive: 0x70000001 becomes 1879048193.
        /// </summary>
        [Description("Bad param")]
        FLXERR_BAD_PARAM = 0x70000001,

        [Description("Data corrupted")]
        FLXERR_DATA_CORRUPTED = 0x70000002,

        [Description("Data exceeds max size")]
        FLXERR_DATA_EXCEEDS_MAX_SIZE = 0x70000003,

        [Description("Data insufficient")]
        FLXERR_DATA_INSUFFICIENT = 0x70000004,

        [Description("Input type mismatch")]
        FLXERR_INPUT_TYPE_MISMATCH = 0x70000005,

        [Description("Machine type mismatch")]
        FLXERR_MACHINE_TYPE_MISMATCH = 0x70000006,

        [Description("Response host id mismatch")]
        FLXERR_RESPONSE_HOST_ID_MISMATCH = 0x70000007,

        [Description("Response stale")]
        FLXERR_RESPONSE_STALE = 0x70000008,

        /// <summary>
        /// Declared between 0x70000008 and 0x70000009 but valued 0x7000001C, so Enum.GetValues puts
        /// it after FLXERR_ITEM_ALREADY_EXISTS (0x7000001B), not at this spot in the source.
        /// </summary>
        [Description("Response server error")]
        FLXERR_RESPONSE_SERVER_ERROR = 0x7000001C,

        [Description("Response expired")]
        FLXERR_RESPONSE_EXPIRED = 0x70000009,

        [Description("Ts anchor break")]
        FLXERR_TS_ANCHOR_BREAK = 0x7000000A,

        [Description("Ts binding break")]
        FLXERR_TS_BINDING_BREAK = 0x7000000B,

        [Description("Ts corrupted")]
        FLXERR_TS_CORRUPTED = 0x7000000C,

        [Description("Ts inconsistent data")]
        FLXERR_TS_INCONSISTENT_DATA = 0x7000000D,

        [Description("Feature version not found")]
        FLXERR_FEATURE_VERSION_NOT_FOUND = 0x7000000E,

        [Description("Feature insufficient count")]
        FLXERR_FEATURE_INSUFFICIENT_COUNT = 0x7000000F,

        [Description("Feature expired")]
        FLXERR_FEATURE_EXPIRED = 0x70000010,

        [Description("Feature host id mismatch")]
        FLXERR_FEATURE_HOST_ID_MISMATCH = 0x70000011,

        /// <summary>
        /// No member has 0x70000012; the numbers jump from 0x70000011 to 0x70000013, so
        /// Enum.IsDefined is false for a reported 0x70000012.
        /// </summary>
        [Description("Feature not started")]
        FLXERR_FEATURE_NOT_STARTED = 0x70000013,

        [Description("Feature not found")]
        FLXERR_FEATURE_NOT_FOUND = 0x70000014,

        [Description("Trial already loaded")]
        FLXERR_TRIAL_ALREADY_LOADED = 0x70000015,

        [Description("Trial expired")]
        FLXERR_TRIAL_EXPIRED = 0x70000016,

        [Description("Vendor keys not enabled")]
        FLXERR_VENDOR_KEYS_NOT_ENABLED = 0x70000017,

        [Description("Vendor keys invalid")]
        FLXERR_VENDOR_KEYS_INVALID = 0x70000018,

        [Description("Vendor keys expired")]
        FLXERR_VENDOR_KEYS_EXPIRED = 0x70000019,

        [Description("Signature invalid")]
        FLXERR_SIGNATURE_INVALID = 0x7000001A,

        [Description("Item already exists")]
        FLXERR_ITEM_ALREADY_EXISTS = 0x7000001B,

        /// <summary>
        /// ServerLicenseSource tests this code twice: GetHostEntry through this member and
        /// GetExpirationDate through the literal 0x70000035. A new number here would not reach that
        /// literal.
        /// </summary>
        [Description("Item not found")]
        FLXERR_ITEM_NOT_FOUND = 0x70000035,

        /// <summary>
        /// 0x7000001D continues from FLXERR_ITEM_ALREADY_EXISTS (0x7000001B); the 0x7000001C
        /// between them belongs to FLXERR_RESPONSE_SERVER_ERROR, declared much higher up.
        /// </summary>
        [Description("Windback detected")]
        FLXERR_WINDBACK_DETECTED = 0x7000001D,

        [Description("Index out of bound")]
        FLXERR_INDEX_OUT_OF_BOUND = 0x7000001E,

        [Description("Information message usage type conflict")]
        FLXERR_INFORMATION_MESSAGE_USAGE_TYPE_CONFLICT = 0x7000001F,

        [Description("Unknown certificate keyword")]
        FLXERR_UNKNOWN_CERTIFICATE_KEYWORD = 0x70000020,

        [Description("Unsupported certificate keyword")]
        FLXERR_UNSUPPORTED_CERTIFICATE_KEYWORD = 0x70000021,

        [Description("Bad short code crc")]
        FLXERR_BAD_SHORT_CODE_CRC = 0x70000022,

        [Description("Checksum segment length mismatch")]
        FLXERR_CHECKSUM_SEGMENT_LENGTH_MISMATCH = 0x70000023,

        [Description("Checksum failure")]
        FLXERR_CHECKSUM_FAILURE = 0x70000024,

        [Description("Invalid charset")]
        FLXERR_INVALID_CHARSET = 0x70000025,

        [Description("Scheme not supported")]
        FLXERR_SCHEME_NOT_SUPPORTED = 0x70000026,

        [Description("Short code license expired")]
        FLXERR_SHORT_CODE_LICENSE_EXPIRED = 0x70000027,

        [Description("Version string invalid")]
        FLXERR_VERSION_STRING_INVALID = 0x70000028,

        [Description("Feature overdraft not supported")]
        FLXERR_FEATURE_OVERDRAFT_NOT_SUPPORTED = 0x70000029,

        [Description("Feature server overdraft not supported")]
        FLXERR_FEATURE_SERVER_OVERDRAFT_NOT_SUPPORTED = 0x7000002A,

        [Description("Feature server metered not supported")]
        FLXERR_FEATURE_SERVER_METERED_NOT_SUPPORTED = 0x7000002B,

        [Description("License model conflict")]
        FLXERR_LICENSE_MODEL_CONFLICT = 0x7000002C,

        [Description("Feature metered attribute conflict")]
        FLXERR_FEATURE_METERED_ATTRIBUTE_CONFLICT = 0x7000002D,

        /// <summary>
        /// Valued 0x70000067, well outside the consecutive 0x7000002x run it sits in, so its number
        /// cannot be worked out by counting from its neighbours.
        /// </summary>
        [Description("Capability response type invalid")]
        FLXERR_CAPABILITY_RESPONSE_TYPE_INVALID = 0x70000067,

        /// <summary>
        /// The consecutive run resumes here at 0x7000002E, one past
        /// FLXERR_FEATURE_METERED_ATTRIBUTE_CONFLICT (0x7000002D).
        /// </summary>
        [Description("No uuid found")]
        FLXERR_NO_UUID_FOUND = 0x7000002E,

        /// <summary>
        /// Only 0x70000035 and 0x70000067 lie above this 0x7000002F, so a new member needs a number
        /// that neither of them already takes.
        /// </summary>
        [Description("Publisher data not set")]
        FLXERR_PUBLISHER_DATA_NOT_SET = 0x7000002F,
    }
}
