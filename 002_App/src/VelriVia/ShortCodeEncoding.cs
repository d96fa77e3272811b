using App.Licensing.Core;

namespace VelriVia
{
    /// <summary>
    /// The description of a fixed encoding is its alphabet, which is passed to the native coder as
    /// the character set. CUSTOM uses a caller-given set; USER leaves segmenting to the caller.
    /// </summary>
    public enum ShortCodeEncoding
    {
        [Description("0123456789ABCDEFGHJKLMNPQRSTUVWXYZ")]
        BASE34 = 0,

        [Description("")]
        CUSTOM = 1,

        [Description("")]
        USER = 2
    }
}
