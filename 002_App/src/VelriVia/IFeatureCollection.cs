using System.Collections.Generic;

namespace VelriVia
{
    /// <summary>
    /// Read-only, indexable list of features.
    /// </summary>
    public interface IFeatureCollection : IReadOnlyList<IFeature>
    {
    }
}
