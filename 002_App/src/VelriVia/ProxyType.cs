using App.Licensing.Core;

namespace VelriVia
{
    /// <summary>
    /// Proxy choice of an IComm: the system default, none, or ProxyServer.
    /// </summary>
    public enum ProxyType
    {
        [Description("Default")]
        Default = 0,

        [Description("None")]
        None = 1,

        [Description("Manual")]
        Manual = 2
    }
}
