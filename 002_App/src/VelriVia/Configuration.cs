namespace VelriVia {
    /// <summary>
    /// Indicates Configuration class
    /// </summary>
    public sealed class Configuration {
    }
}
