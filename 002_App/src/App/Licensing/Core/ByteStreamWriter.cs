/*
 * Serialises integers and byte arrays into a growable memory stream, least significant byte first,
 * and hands back the accumulated bytes through ToArray. Every multi-byte overload funnels into one
 * shift loop, and single bytes go straight to the stream.
 */
using System;
using System.IO;

namespace App.Licensing.Core
{
    /// <summary>
    /// Little-endian writer into a memory stream.
    /// </summary>
    internal sealed class ByteStreamWriter : IDisposable
    {
        private readonly MemoryStream stream;

        internal ByteStreamWriter() : this(new MemoryStream())
        {
        }

        internal ByteStreamWriter(MemoryStream stream)
        {
            // The writer owns the stream it is given: Dispose disposes it, so a caller must not
            // reuse a stream it passed in.
            this.stream = stream;
        }

        internal void Write(ushort value) { WriteLittleEndian((uint)value, 2); }

        internal void Write(uint value) { WriteLittleEndian(value, 4); }

        internal void Write(byte value) { stream.WriteByte(value); }

        internal void Write(int value) { WriteLittleEndian((uint)value, 4); }

        /// <summary>
        /// The cast through ushort keeps only the low 16 bits, so -1 becomes 0xFFFF and is written
        /// as FF FF.
        /// </summary>
        internal void Write(short value) { WriteLittleEndian((uint)(ushort)value, 2); }

        internal void Write(sbyte value) { stream.WriteByte((byte)value); }

        private void WriteLittleEndian(uint value, int size)
        {
            for (int i = 0; i < size; i++)
            {
                // Byte i is the value shifted right by 8*i bits, so 0x1234 with size 2 writes 0x34
                // then 0x12.
                stream.WriteByte((byte)(value >> (8 * i)));
            }
        }

        internal void Write(byte[] bytes) { stream.Write(bytes, 0, bytes.Length); }

        internal byte[] ToArray() { return stream.ToArray(); }

        /// <summary>
        /// Current write position.
        /// </summary>
        internal long GetPosition() { return stream.Position; }

        public void Dispose()
        {
            stream.Dispose();
        }
    }
}
