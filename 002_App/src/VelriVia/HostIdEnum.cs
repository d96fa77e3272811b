/*
 * Names the kinds of host identifier the store reports, numbered 0 to 10 with no gaps.
 * ServerLicenseSource.GetHostEntry casts the store's raw UInt32 straight to this type, so a number
 * outside that range still comes through, as an unnamed value.
 */
using App.Licensing.Core;

namespace VelriVia
{
    /// <summary>
    /// Host id types; the values cross the native boundary as integers and must match the native
    /// stand-in's table.
    /// </summary>
    public enum HostIdEnum
    {
        /// <summary>
        /// GetHostEntry also returns this member, paired with a null string, when the store reports
        /// FLXERR_ITEM_NOT_FOUND for the host id.
        /// </summary>
        [Description("Unknown")]
        ELVAVEL_HOSTID_TYPE_UNKNOWN = 0,

        [Description("Unsupported")]
        ELVAVEL_HOSTID_TYPE_UNSUPPORTED = 1,

        [Description("Any")]
        ELVAVEL_HOSTID_TYPE_ANY = 2,

        [Description("Ethernet")]
        ELVAVEL_HOSTID_TYPE_ETHERNET = 3,

        [Description("Long host id")]
        ELVAVEL_HOSTID_TYPE_LONGHOSTID = 4,

        [Description("Volume serial number")]
        ELVAVEL_HOSTID_TYPE_VSN = 5,

        [Description("IPv6 address")]
        ELVAVEL_HOSTID_TYPE_INTERNET6 = 6,

        [Description("FlexId 9")]
        ELVAVEL_HOSTID_TYPE_FLEXID9 = 7,

        [Description("FlexId 10")]
        ELVAVEL_HOSTID_TYPE_FLEXID10 = 8,

        [Description("Virtual machine UUID")]
        ELVAVEL_HOSTID_TYPE_VM_UUID = 9,

        [Description("Container id")]
        ELVAVEL_HOSTID_TYPE_CONTAINER_ID = 10
    }
}
