/*
 * Reads little-endian integers and raw byte runs in order from an in-memory array, with one cursor
 * shared by all read methods. Every read goes through Take, which checks bounds and advances the
 * cursor before any byte is touched, so a failed read leaves the position unchanged.
 */
using System;
using TorviLor;

namespace App.Licensing.Core
{
    /// <summary>
    /// Little-endian reader over a byte array; reading past the end raises
    /// ByteStreamReaderException.
    /// </summary>
    internal sealed class ByteStreamReader : IDisposable
    {
        private byte[] data;
        private long position;

        internal ByteStreamReader(byte[] data)
        {
            // A null array becomes an empty one, so every read then throws
            // ByteStreamReaderException instead of a null reference error.
            this.data = data ?? new byte[0];
        }

        private long Take(int count)
        {
            // The count < 0 test keeps a negative length from moving the cursor backwards.
            if (count < 0 || position + count > data.Length)
            {
                throw new ByteStreamReaderException(Localizer.Localize("Attempt to read past the end of the data."));
            }
            long start = position;
            position += count;
            return start;
        }

        /// <summary>
        /// Low byte comes first: bytes 0x34, 0x12 give 0x1234.
        /// </summary>
        internal ushort ReadUInt16() { long i = Take(2); return (ushort)(data[i] | data[i + 1] << 8); }

        internal uint ReadUInt32() { long i = Take(4); return (uint)(data[i] | data[i + 1] << 8 | data[i + 2] << 16 | data[i + 3] << 24); }

        internal byte ReadByte() { return data[Take(1)]; }

        internal int ReadInt32() { return (int)ReadUInt32(); }

        internal short ReadInt16() { return (short)ReadUInt16(); }

        internal sbyte ReadSByte() { return (sbyte)ReadByte(); }

        internal void ReadBytes(out byte[] result, uint length)
        {
            // The checked cast makes a length above int.MaxValue throw OverflowException instead
            // of wrapping to a negative count.
            long start = Take(checked((int)length));
            result = new byte[length];
            Array.Copy(data, start, result, 0, length);
        }

        /// <summary>
        /// Current read position.
        /// </summary>
        internal long GetPosition() { return position; }

        /// <summary>
        /// Total length of the data.
        /// </summary>
        internal long GetLength() { return data.Length; }

        public void Dispose()
        {
            // After Dispose the data is empty, so any further read throws.
            data = new byte[0];
            position = 0;
        }
    }
}
