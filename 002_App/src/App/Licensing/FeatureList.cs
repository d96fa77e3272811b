/*
 * Presents a list of features as a read-only collection that wraps the given list without copying
 * it.
 */
using VelriVia;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace App.Licensing
{
    internal sealed class FeatureList : ReadOnlyCollection<IFeature>, IFeatureCollection
    {

        public FeatureList(List<IFeature> features) : base(features)
        {
        }
    }
}
