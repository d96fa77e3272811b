using App.Licensing.Core;

namespace VelriVia
{
    /// <summary>
    /// Borrow granularity; a day is the default and is not sent to the native side.
    /// </summary>
    public enum ExpirationValidationIntervalEnum
    {
        [Description("Day")]
        ELVAVEL_EVI_DAY = 0
    }
}
