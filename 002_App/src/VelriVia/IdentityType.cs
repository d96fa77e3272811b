/*
 * Lists identity types with fixed codes 0 to 3, each tagged with a Description attribute from
 * App.Licensing.Core that gives its display text.
 */
using App.Licensing.Core;

namespace VelriVia
{
    public enum IdentityType
    {
        [Description("Unknown")]
        ELVAVEL_IDENTITY_TYPE_UNKNOWN = 0,

        [Description("Client")]
        ELVAVEL_IDENTITY_TYPE_CLIENT = 1,

        [Description("Clientserver")]
        ELVAVEL_IDENTITY_TYPE_CLIENTSERVER = 2,

        [Description("Backoffice")]
        ELVAVEL_IDENTITY_TYPE_BACKOFFICE = 3
    }
}
