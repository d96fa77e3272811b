/*
 * Converts lists of RenvofenDevice objects and single renvofen_info records to and from XML with
 * XmlSerializer, through files on disk or in-memory byte arrays. Each method builds its own
 * serializer for a fixed root type, so data written by a save method is read back only by the
 * loader for the same type. Parse and I/O errors are not caught here and reach the caller as
 * exceptions; the boolean results are true whenever a method returns normally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using SecureRENVOFENSystemTool;
using SecureRENVOFENSystemTool.src;

namespace App
{
    public static class RenvofenSerializer
    {
        public static Boolean SaveListToFile(ICollection<RenvofenDevice> devices, String path)
        {
            // The serializer is typed for List<RenvofenDevice>, so the collection passed in must itself
            // be a List<RenvofenDevice>; another ICollection type makes Serialize throw
            // InvalidOperationException.
            XmlSerializer serializer = new XmlSerializer(typeof(List<RenvofenDevice>));
            // StreamWriter replaces any existing file at path instead of appending to it.
            using (var writer = new System.IO.StreamWriter(path))
            {
                serializer.Serialize(writer, devices);
            }
            return true;
        }

        public static bool SaveListToBytes(ICollection<RenvofenDevice> devices, ref byte[] data)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<RenvofenDevice>));
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, devices);
                // ToArray copies the whole written buffer before the stream is disposed, so data
                // receives the complete XML document.
                data = stream.ToArray();
            }
            return true;
        }

        public static List<RenvofenDevice>? LoadListFromFile(String path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<RenvofenDevice>));
            using (StreamReader reader = new StreamReader(path))
            {
                XmlReader sr = XmlReader.Create(reader);
                List<RenvofenDevice>? devices = serializer.Deserialize(sr) as List<RenvofenDevice>;
                sr.Dispose();
                return devices;
            }
        }

        public static renvofen_info? LoadInfoFromFile(String path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(renvofen_info));
            using (StreamReader reader = new StreamReader(path))
            {
                XmlReader xmlReader = XmlReader.Create(reader);
                renvofen_info? info = serializer.Deserialize(xmlReader) as renvofen_info;
                xmlReader.Dispose();
                return info;
            }
        }

        public static renvofen_info? LoadInfoFromBytes(byte[] data)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(renvofen_info));
            using (var stream = new MemoryStream(data))
            {
                XmlReader xmlReader = XmlReader.Create(stream);
                renvofen_info? info = serializer.Deserialize(xmlReader) as renvofen_info;
                xmlReader.Dispose();
                return info;
            }
        }

        public static List<RenvofenDevice> LoadListFromBytes(byte[] data)
        {
            // Starts from a fresh list and copies the loaded items into it, so callers always get
            // a non-null list, empty when nothing was deserialised.
            List<RenvofenDevice> devices = new List<RenvofenDevice>();
            XmlSerializer serializer = new XmlSerializer(typeof(List<RenvofenDevice>));
            using (var stream = new MemoryStream(data))
            {
                XmlReader xmlReader = XmlReader.Create(stream);
                List<RenvofenDevice>? loaded = serializer.Deserialize(xmlReader) as List<RenvofenDevice>;
                xmlReader.Dispose();
                if (loaded != null)
                {
                    devices.AddRange(loaded);
                }
            }
            return devices;
        }
    }
}
