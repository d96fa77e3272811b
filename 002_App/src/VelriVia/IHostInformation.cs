/*
 * Adds a primary host ID and its type to the host ID map, with a setter and a per-type
 * case-sensitivity check.
 */
using System;

namespace VelriVia
{
    public interface IHostInformation : IHostIdCollection
    {
        String HostId { get; }

        HostIdEnum? HostIdType { get; }

        void SetHostId(HostIdEnum type, String id);

        bool IsHostIdTypeCaseSensitive(HostIdEnum hostIdType);
    }
}
