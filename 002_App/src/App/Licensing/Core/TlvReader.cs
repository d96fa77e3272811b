using TorviLor;
using System;

namespace App.Licensing.Core
{
    internal sealed class TlvReader : IDisposable
    {
        private ByteStreamReader stream;

        private void ExpectHeader(ResultCode type, uint length)
        {
            if (stream.ReadUInt16() != (ushort)type)
            {
                throw new TLVException(string.Format(Localizer.Localize("Unexpected type found on read: expected {0}."), (ushort)type));
            }

            if (stream.ReadUInt32() != length)
            {
                throw new TLVException(string.Format(Localizer.Localize("Unexpected length for given type {0} found on read."), (ushort)type));
            }
        }

        // Prevent compiler from creating default constructor.
        private TlvReader()
        {
        }

        internal TlvReader(byte[] data)
        {
            stream = new ByteStreamReader(data);
        }

        internal TlvReader(ByteStreamReader reader)
        {
            // Take ownership of the reader.
            stream = reader;
        }

        internal uint ReadUInt32()
        {
            ExpectHeader(ResultCode.Four, 4);
            return stream.ReadUInt32();
        }

        internal ushort ReadUInt16()
        {
            ExpectHeader(ResultCode.Two, 2);
            return stream.ReadUInt16();
        }

        internal byte ReadByte()
        {
            ExpectHeader(ResultCode.Zero, 1);
            return stream.ReadByte();
        }

        internal int ReadInt32()
        {
            ExpectHeader(ResultCode.Five, 4);
            return stream.ReadInt32();
        }

        internal short ReadInt16()
        {
            ExpectHeader(ResultCode.Three, 2);
            return stream.ReadInt16();
        }

        internal sbyte ReadSByte()
        {
            ExpectHeader(ResultCode.One, 1);
            return stream.ReadSByte();
        }

        internal string ReadString()
        {
            if (stream.ReadUInt16() != (ushort)ResultCode.Thirty)
            {
                throw new TLVException(Localizer.Localize("Unexpected type found on read of string data."));
            }

            uint length = stream.ReadUInt32();

            if (length == 0)
            {
                return null;
            }

            byte[] data;
            stream.ReadBytes(out data, length);

            byte[] unicode = System.Text.Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.Unicode, data);
            return System.Text.Encoding.Unicode.GetString(unicode, 0, unicode.Length).TrimEnd(NullTerminator);
        }

        internal byte[] ReadBytes()
        {
            if (stream.ReadUInt16() != (ushort)ResultCode.Twenty)
            {
                throw new TLVException(Localizer.Localize("Unexpected type found on read of byte data."));
            }

            uint length = stream.ReadUInt32();

            byte[] data;
            stream.ReadBytes(out data, length);
            return data;
        }

        internal long GetPosition()
        {
            return stream.GetPosition();
        }

        internal long GetLength()
        {
            return stream.GetLength();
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

        ~TlvReader()
        {
            // The order of calls to managed types may not be reliably predicted from a destructor, so you 
            // should not access any Framework types from a destructor. Use this function to clean up any 
            // native resources that are not being used by the system. Use the Dispose method to clean up your
            // managed resources.
            // The destructors of derived classes (if any) and base classes (if any) are invoked for you.
            Dispose(false);
        }

        private static readonly char[] NullTerminator = new char[1];
    }
}
