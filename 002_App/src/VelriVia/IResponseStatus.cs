/*
 * Extends IStatusInformation with two obsolete description properties whose messages point to
 * TypeDescription and CodeDescription.
 */
using System;

namespace VelriVia
{
    public interface IResponseStatus : IStatusInformation
    {
        [Obsolete("CapabilityResponseStatusTypeDescription is deprecated, please use " +
            "TypeDescription instead.")]
        string CapabilityResponseStatusTypeDescription { get; }

        [Obsolete("CapabilityResponseStatusCodeDescription is deprecated, please use " +
            "CodeDescription instead.")]
        string CapabilityResponseStatusCodeDescription { get; }
    }
}
