using App.Licensing.Core;

namespace VelriVia
{
    /// <summary>
    /// Codes of response status entries; the values must match the native stand-in's table.
    /// </summary>
    public enum MessageStatusCode
    {
        [Description("Clock windback detected")]
        ClockWindbackDetected = 1,

        [Description("Activation ID expired")]
        ActivationIDExpired = 2,

        [Description("Bad activation ID")]
        BadActivationID = 3
    }
}
