using System;
using System.Collections.Generic;
using VelriVia;

namespace App.Licensing.Core
{
    /// <summary>
    /// Reads a native host-id list (op 309) into a map; a zero or -1 handle gives an empty map.
    /// </summary>
    internal static class DictionaryConverter
    {
        internal static Dictionary<HostIdEnum, List<string>> ToHostIdMap(IProductContext context, IntPtr handle)
        {
            Dictionary<HostIdEnum, List<string>> result = new Dictionary<HostIdEnum, List<string>>();
            if (handle == IntPtr.Zero || handle == new IntPtr(-1))
            {
                return result;
            }
            context.GetState().Invoke(new ErrorDispatcher.BoolCall(() => context.GetCache().FetchHostIds(ref result, handle, (IntPtr)context.GetState().GetErrorReport())), typeof(DictionaryConverter));
            return result;
        }
    }
}
