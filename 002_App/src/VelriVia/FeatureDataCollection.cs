using System.Collections.Generic;

namespace VelriVia
{
    /// <summary>
    /// A collection of FeatureData.
    /// </summary>
    public sealed class FeatureDataCollection : List<FeatureData>
    {
    }
}
