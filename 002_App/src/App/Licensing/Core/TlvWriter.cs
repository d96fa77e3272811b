using System;
using System.IO;

namespace App.Licensing.Core
{
    internal sealed class TlvWriter : IDisposable
    {
        private d stream;
        private static readonly byte[] NullTerminator = new byte[1];

        internal TlvWriter()
        {
            stream = new d();
        }

        internal TlvWriter(MemoryStream memory)
        {
            // Take ownership of the stream.
            stream = new d(memory);
        }

        internal TlvWriter(d writer)
        {
            // Take ownership of the writer.
            stream = writer;
        }

        internal void WriteUInt32(uint value)
        {
            stream.A((ushort)4);
            stream.A(4u);
            stream.A(value);
        }

        internal void WriteUInt16(ushort value)
        {
            stream.A((ushort)2);
            stream.A(2u);
            stream.A(value);
        }

        internal void WriteByte(byte value)
        {
            stream.A((ushort)0);
            stream.A(1u);
            stream.A(value);
        }

        internal void WriteInt32(int value)
        {
            stream.A((ushort)5);
            stream.A(4u);
            stream.A(value);
        }

        internal void WriteInt16(short value)
        {
            stream.A((ushort)3);
            stream.A(2u);
            stream.A(value);
        }

        internal void WriteSByte(sbyte value)
        {
            stream.A((ushort)1);
            stream.A(1u);
            stream.A(value);
        }

        internal void WriteString(string value)
        {
            stream.A((ushort)30);

            if (value == null)
            {
                stream.A(0u);
                return;
            }

            if (value == string.Empty)
            {
                stream.A(1u);
                stream.a(NullTerminator);
                return;
            }

            // Convert from Unicode (UTF-16) to UTF-8 encoding.
            byte[] utf8 = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.UTF8, System.Text.Encoding.Unicode.GetBytes(value));

            stream.A((uint)(utf8.Length + 1));
            stream.a(utf8);
            stream.a(NullTerminator);
        }

        internal void WriteStream(MemoryStream memory)
        {
            WriteBytes(memory.ToArray());
        }

        internal void WriteBytes(byte[] value)
        {
            stream.A((ushort)20);

            if (value == null)
            {
                stream.A(0u);
                return;
            }

            stream.A((uint)value.Length);
            stream.a(value);
        }

        internal long GetPosition()
        {
            return stream.A();
        }

        internal byte[] ToArray()
        {
            return stream.a();
        }

        /// <summary>
        /// Data disposal.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Data disposal.
        /// </summary>
        /// <param name="disposing">Flag to indicate calling from managed or unmanaged code.</param>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Release managed resources.
                if (stream != null)
                {
                    stream.Dispose();
                    stream = null;
                }
            }
        }

        ~TlvWriter()
        {
            // The order of calls to managed types may not be reliably predicted from a destructor, so you 
            // should not access any Framework types from a destructor. Use this function to clean up any 
            // native resources that are not being used by the system. Use the Dispose method to clean up 
            // your managed resources.
            // The destructors of derived classes (if any) and base classes (if any) are invoked for you.
            Dispose(false);
        }
    }
}
