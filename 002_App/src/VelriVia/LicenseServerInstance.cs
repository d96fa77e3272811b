/*
 * Numbers the license server instances that the trusted storage and capability methods take, from
 * Default as 1 through Server10 as 10, each with a Description attribute.
 */
using App.Licensing.Core;

namespace VelriVia
{
    public enum LicenseServerInstance
    {
        [Description("Unknown")]
        Unknown = 0,

        /// <summary>
        /// Invalid and ELVAVEL_LICENSE_SERVER_TYPE_UNKNOWN equal Unknown, so all three are 0 and
        /// compare equal, and a switch cannot list them as separate cases.
        /// </summary>
        [Description("Unknown")]
        Invalid = Unknown,

        [Description("Unknown")]
        ELVAVEL_LICENSE_SERVER_TYPE_UNKNOWN = Unknown,

        [Description("Default license server")]
        Default = 1,
        [Description("Second license server")]
        Server2 = 2,
        [Description("Third license server")]
        Server3 = 3,
        [Description("Fourth license server")]
        Server4 = 4,
        [Description("Fifth license server")]
        Server5 = 5,
        [Description("Sixth license server")]
        Server6 = 6,
        [Description("Seventh license server")]
        Server7 = 7,
        [Description("Eighth license server")]
        Server8 = 8,
        [Description("Ninth license server")]
        Server9 = 9,
        [Description("Tenth license server")]
        Server10 = 10,

        /// <summary>
        /// Max aliases Server10, so a range check such as value &gt;= Default &amp;&amp; value
        /// &lt;= Max admits 1 to 10. Max would have to follow any new highest member.
        /// </summary>
        [Description("Maximum license server value")]
        Max = Server10
    }
}
