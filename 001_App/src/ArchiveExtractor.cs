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
            var entryStreams = new Dictionary<string, MemoryStream>();
            using var inputMemoryStream = new MemoryStream(archiveBytes, false);
            using ZipFile zip = ZipFile.Read(inputMemoryStream);
            foreach (ZipEntry entry in zip)
            {
                var entryStream = new MemoryStream();
                entry.Extract(entryStream);
                entryStreams.Add(entry.FileName, entryStream);
            }

            return entryStreams;
        }
    }
}
