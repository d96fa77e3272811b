using System;
using System.IO;

namespace App.Licensing.Core
{
    internal sealed class TlvWriter : IDisposable
    {
        private ByteStreamWriter stream;
        private static readonly byte[] NullTerminator = new byte[1];

        internal TlvWriter()
        {
            stream = new ByteStreamWriter();
        }

        internal TlvWriter(MemoryStream memory)
        {
            // Take ownership of the stream.
            stream = new ByteStreamWriter(memory);
        }

        internal TlvWriter(ByteStreamWriter writer)
        {
            // Take ownership of the writer.
            stream = writer;
        }

        internal void WriteUInt32(uint value)
        {
            stream.Write((ushort)4);
            stream.Write(4u);
            stream.Write(value);
        }

        internal void WriteUInt16(ushort value)
        {
            stream.Write((ushort)2);
            stream.Write(2u);
            stream.Write(value);
        }

        internal void WriteByte(byte value)
        {
            stream.Write((ushort)0);
            stream.Write(1u);
            stream.Write(value);
        }

        internal void WriteInt32(int value)
        {
            stream.Write((ushort)5);
            stream.Write(4u);
            stream.Write(value);
        }

        internal void WriteInt16(short value)
        {
            stream.Write((ushort)3);
            stream.Write(2u);
            stream.Write(value);
        }

        internal void WriteSByte(sbyte value)
        {
            stream.Write((ushort)1);
            stream.Write(1u);
            stream.Write(value);
        }

        internal void WriteString(string value)
        {
            stream.Write((ushort)30);

            if (value == null)
            {
                stream.Write(0u);
                return;
            }

            if (value == string.Empty)
            {
                stream.Write(1u);
                stream.Write(NullTerminator);
                return;
            }

            // Convert from Unicode (UTF-16) to UTF-8 encoding.
            byte[] utf8 = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.UTF8, System.Text.Encoding.Unicode.GetBytes(value));

            stream.Write((uint)(utf8.Length + 1));
            stream.Write(utf8);
            stream.Write(NullTerminator);
        }

        internal void WriteStream(MemoryStream memory)
        {
            WriteBytes(memory.ToArray());
        }

        internal void WriteBytes(byte[] value)
        {
            stream.Write((ushort)20);

            if (value == null)
            {
                stream.Write(0u);
                return;
            }

            stream.Write((uint)value.Length);
            stream.Write(value);
        }

        internal long GetPosition()
        {
            return stream.GetPosition();
        }

        internal byte[] ToArray()
        {
            return stream.ToArray();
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
