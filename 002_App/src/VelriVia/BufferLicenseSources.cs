using System.Collections.Generic;

namespace VelriVia
{
    /// <summary>
    /// License buffers by name; an empty name is allowed.
    /// </summary>
    public sealed class BufferLicenseSources : Dictionary<string, byte[]>
    {
    }
}
