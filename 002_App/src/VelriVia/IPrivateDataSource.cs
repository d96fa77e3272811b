/*
 * An enumerable store of byte arrays addressed by unsigned index. It supports add, indexed get and
 * set, delete, existence checks and clear, and reports a creation time and the MaxItemCount and
 * MaxItemSize limits.
 */
using System;
using System.Collections.Generic;

namespace VelriVia
{
    public interface IPrivateDataSource : IEnumerable<Byte[]>
    {
        void Add(UInt32 index, Byte[] data);

        Byte[] this[UInt32 index] { get; set; }

        void Clear();

        DateTime CreationTime { get; }
        
        UInt32 Count { get; }

        bool Delete(UInt32 index);
        
        bool Exists(UInt32 index);
        
        UInt32 MaxItemCount { get; }
        
        UInt32 MaxItemSize { get; }
    }
}
