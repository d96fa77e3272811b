namespace VelriVia
{
    /// <summary>
    /// Minimal feature identity, which IFeature extends and AvailableAcquisitionCount returns.
    /// </summary>
    public interface IFeatureInformation
    {
        string Name { get; }
        /// <summary>
        /// Short name of Name.
        /// </summary>
        string A();

        string Version { get; }

        long Count { get; }

        bool IsUncounted { get; }
    }
}
