/*
 * Maps each host ID type to a list, so one type can carry several ID values.
 */
using System;
using System.Collections.Generic;

namespace VelriVia
{
    public interface IHostIdCollection
    {
        Dictionary<HostIdEnum, List<String>> HostIds { get; }
    }
}
