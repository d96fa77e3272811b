/*
 * Holds the partial-fulfillment flag for desired features, and ICloneable lets callers duplicate
 * it.
 */
using System;

namespace VelriVia
{
    public interface IDesiredFeatureOptions : ICloneable
    {
        bool PartialFulfillment { get; set; }
    }
}
