using App.Licensing.Core;

namespace VelriVia
{
    /// <summary>
    /// Message kinds the native GetMessageType (op 175) reports; Unknown is the fallback when the
    /// call fails.
    /// </summary>
    public enum MessageTypeEnum
    {
        [Description("Unknown")]
        ELVAVEL_MESSAGE_TYPE_UNKNOWN = 0,

        [Description("Buffer license")]
        ELVAVEL_MESSAGE_TYPE_BUFFER_LICENSE = 1,

        [Description("Capability response")]
        ELVAVEL_MESSAGE_TYPE_CAPABILITY_RESPONSE = 2,

        [Description("Served capability response")]
        ELVAVEL_MESSAGE_TYPE_SERVED_CAPABILITY_RESPONSE = 3,

        [Description("Buffer capability response")]
        ELVAVEL_MESSAGE_TYPE_BUFFER_CAPABILITY_RESPONSE = 4,

        [Description("Trial")]
        ELVAVEL_MESSAGE_TYPE_TRIAL = 5
    }
}
