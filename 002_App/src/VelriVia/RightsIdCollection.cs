using System.Collections.Generic;

namespace VelriVia
{
    /// <summary>
    /// A collection of RightsIdData specifying the rights ids to be 
    /// activated.
    /// </summary>
    public sealed class RightsIdCollection : List<RightsIdData>
    {
    }
}
