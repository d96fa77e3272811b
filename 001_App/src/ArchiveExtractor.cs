/*
 * Reads a zip archive held in a byte array and returns each entry's uncompressed contents as its
 * own MemoryStream, keyed by the entry's name inside the archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Ionic.Zip;
using SecureRENVOFENSystemTool;

namespace App
{
    public static class ArchiveExtractor
    {
        public static Dictionary<string, MemoryStream> ExtractEntries(byte[] archiveBytes)
        {
            var resultStrooms = new Dictionary<string, MemoryStream>();
            using var inputMemoryStream = new MemoryStream(archiveBytes, false);
            using ZipFile z = ZipFile.Read(inputMemoryStream);
            foreach (ZipEntry f in z)
            {
                var theStream = new MemoryStream();
                f.Extract(theStream);
                resultStrooms.Add(f.FileName, theStream);
            }

            return resultStrooms;
        }
    }
}
