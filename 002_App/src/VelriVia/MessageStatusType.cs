using App.Licensing.Core;

namespace VelriVia
{
    /// <summary>
    /// Kind of a response status entry; only public entries show their code description.
    /// </summary>
    public enum MessageStatusType
    {
        [Description("Public")]
        ELVAVEL_MS_TYPE_PUBLIC = 1
    }
}
