using System;
using System.IO;

namespace App.Licensing.Core
{
    /// <summary>
    /// Little-endian writer into a memory stream.
    /// </summary>
    internal sealed class d : IDisposable
    {
        private readonly MemoryStream stream;

        internal d() : this(new MemoryStream())
        {
        }

        internal d(MemoryStream stream)
        {
            this.stream = stream;
        }

        internal void A(ushort value) { A((uint)value, 2); }

        internal void A(uint value) { A(value, 4); }

        internal void A(byte value) { stream.WriteByte(value); }

        internal void A(int value) { A((uint)value, 4); }

        internal void A(short value) { A((uint)(ushort)value, 2); }

        internal void A(sbyte value) { stream.WriteByte((byte)value); }

        private void A(uint value, int size)
        {
            for (int i = 0; i < size; i++)
            {
                stream.WriteByte((byte)(value >> (8 * i)));
            }
        }

        internal void a(byte[] bytes) { stream.Write(bytes, 0, bytes.Length); }

        internal byte[] a() { return stream.ToArray(); }

        /// <summary>
        /// Current write position.
        /// </summary>
        internal long A() { return stream.Position; }

        public void Dispose()
        {
            stream.Dispose();
        }
    }
}
