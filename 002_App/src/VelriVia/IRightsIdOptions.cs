/*
 * Carries the partial-fulfillment flag for rights IDs, and ICloneable lets callers duplicate it.
 */
using System;

namespace VelriVia
{
    public interface IRightsIdOptions : ICloneable
    {
        bool PartialFulfillment { get; set; }
    }
}
