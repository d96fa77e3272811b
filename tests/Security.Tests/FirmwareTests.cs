/*
 * Checks the firmware tools: the inspector against the built bundle, ArchiveExtractor on a large
 * uncompressed zip, FirmwareImageInfo on malformed image headers, and EncryptTask's count of
 * source files, run with StubBuildEngine so its logged errors can be counted.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using Microsoft.Build.Framework;
using Xunit;

namespace App.Tests
{
    public class FirmwareTests
    {
        [Fact]
        public void BuiltBundleVerifies()
        {
            var inspector = new FirmwareInspector();
            Assert.True(inspector.VerifyFirmware());
            Assert.Equal("v1.1.0", inspector.BootMonitorVersion());
            Assert.Equal("v1.1.0", inspector.OperatingSystemVersion());
            Assert.Equal("v1.1.0", inspector.ApplicationVersion());
            Assert.Equal(AppConstants.AppNames.SU, inspector.GetAppName());
            // The path climbs five folders from the test output, and the file at ResourceKeys.m()
            // must decrypt to exactly this bundle's bytes.
            string bundle = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../001_App/firmware/firmware-placeholder.zip");
            Assert.Equal(File.ReadAllBytes(bundle), AesFileDecryptor.DecryptFile(Assets.ResourceKeys.m()));
        }

        [Fact]
        public void ArchiveOverTenMillionBytesIsExtracted()
        {
            // 10,500,000 bytes from a Random seeded with 1, so every run gets the same data;
            // CompressionLevel.None stores the entry, keeping the archive over ten million bytes.
            byte[] image = new byte[10500000];
            new Random(1).NextBytes(image);
            var archive = new MemoryStream();
            using (var zip = new Ionic.Zip.ZipFile { CompressionLevel = Ionic.Zlib.CompressionLevel.None })
            {
                zip.AddEntry("image.bin", image);
                zip.Save(archive);
            }
            Assert.Equal(image, ArchiveExtractor.ExtractEntries(archive.ToArray())["image.bin"].ToArray());
        }

        /// <summary>
        /// In order: a header with no blank line ending it, a complete header naming the
        /// operating-system module while the parser expects the boot monitor, and a description
        /// field holding only a space.
        /// </summary>
        [Theory]
        [InlineData("FirmwareModuleBootMonitor;v1.1.0;Boot monitor;bootmon\n")]
        [InlineData("FirmwareModuleOperatingSystem;v1.1.0;Operating system;aos\n\n")]
        [InlineData("FirmwareModuleBootMonitor;v1.1.0; ;bootmon\n\n")]
        public void ImageWithoutHeaderEndOrModuleLineOrWithEmptyFieldIsRefused(string image)
        {
            Assert.False(new FirmwareImageInfo(AppConstants.FirmwareModules.FirmwareModuleBootMonitor).ParseImage(Encoding.ASCII.GetBytes(image)));
        }

        [Theory]
        [InlineData(0, typeof(FileNotFoundException))]
        [InlineData(2, typeof(ArgumentException))]
        public void EncryptTaskNeedsExactlyOneSourceFile(int sources, Type expected)
        {
            // A fresh folder serves as source, config and output; the trailing separator lets file
            // names be appended directly.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            for (int i = 0; i < sources; i++)
            {
                File.WriteAllText(folder + "firmware" + i + ".zip", string.Empty);
            }
            var engine = new StubBuildEngine();
            var task = new EncryptTask { BuildEngine = engine, SourceDirectory = folder, ConfigFolder = folder, OutputFolder = folder, BuildConfiguration = "Debug" };
            Assert.Throws(expected, () => { task.Execute(); });
            // Both failures must also log exactly one error.
            Assert.Equal(1, engine.Errors);
        }

        /// <summary>
        /// Counts LogErrorEvent calls and ignores every other event; BuildProjectFile reports
        /// success without building anything.
        /// </summary>
        private class StubBuildEngine : IBuildEngine
        {
            public int Errors;
            public bool ContinueOnError => false;
            public int LineNumberOfTaskNode => 0;
            public int ColumnNumberOfTaskNode => 0;
            public string ProjectFileOfTaskNode => string.Empty;
            public bool BuildProjectFile(string projectFileName, string[] targetNames, IDictionary globalProperties, IDictionary targetOutputs) => true;
            public void LogCustomEvent(CustomBuildEventArgs e) { }
            public void LogErrorEvent(BuildErrorEventArgs e) => Errors++;
            public void LogMessageEvent(BuildMessageEventArgs e) { }
            public void LogWarningEvent(BuildWarningEventArgs e) { }
        }
    }
}
