/*
 * Exercises the SystemUtilities helpers with xUnit facts: unzipping a stream into a folder,
 * reading back a header object from an archive, moving a file and a folder, converting Bluetooth
 * addresses, and reporting USB storage. Each filesystem test builds its own folder under the temp
 * path from a GUID and deletes it in a finally block, so parallel runs don't collide and no files
 * are left behind. The tests share no state and need no order.
 */
using System;
using System.IO;
using System.IO.Compression;
using ALRINOR.SystemUtilities;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class SystemUtilitiesTests
    {
        [Fact]
        public void DecompressToDirectoryUnpacksNestedEntries()
        {
            var dir = Path.Combine(Path.GetTempPath(), "unzip-" + Guid.NewGuid().ToString("N"));
            var ms = new MemoryStream();
            // The true leaveOpen argument keeps ms usable after the archive is disposed, and
            // disposing it writes the zip's central directory, so the stream holds a complete
            // archive only after this block ends.
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                // The "geoid/" prefix makes a nested entry, so the test checks that the subfolder
                // is created on extraction.
                using (var w = new StreamWriter(zip.CreateEntry("geoid/a.txt").Open())) w.Write("alpha");
                // Ten thousand ASCII characters encode as 10000 UTF-8 bytes, which is the file
                // length asserted below.
                using (var w = new StreamWriter(zip.CreateEntry("b.txt").Open())) w.Write(new string('b', 10000));
            }
            // Rewinds the stream, otherwise reading would start at its end.
            ms.Position = 0;
            try
            {
                new CompressionEngine().DecompressToDirectory(ms, dir);
                Assert.Equal("alpha", File.ReadAllText(Path.Combine(dir, "geoid", "a.txt")));
                Assert.Equal(10000, new FileInfo(Path.Combine(dir, "b.txt")).Length);
            }
            finally
            {
                // Guards the delete because extraction may throw before the folder exists.
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Header object whose two fields the round-trip test compares after CompressFiles and
        /// ReadHeader&lt;T&gt;.
        /// </summary>
        [Serializable]
        public class ArchiveHeader { public string Name; public int Count; }

        [Fact]
        public void ReadHeaderReturnsTheHeaderCompressFilesWrote()
        {
            var dir = Path.Combine(Path.GetTempPath(), "header-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllText(Path.Combine(dir, "a.txt"), "alpha");
                new CompressionEngine().CompressFiles(new[] { Path.Combine(dir, "a.txt") }, Path.Combine(dir, "out.zip"), new ArchiveHeader { Name = "job", Count = 3 });
                var header = CompressionEngine.ReadHeader<ArchiveHeader>(Path.Combine(dir, "out.zip"));
                Assert.Equal("job", header.Name);
                Assert.Equal(3, header.Count);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void MoveFileAndDirectoryCountOnlyTheItemMovedBesideMuchOtherData()
        {
            var dir = Path.Combine(Path.GetTempPath(), "move-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "src", "job"));
            try
            {
                // 8 TiB of other data in the folder (a sparse file), more than the disk has free
                using (var big = File.Create(Path.Combine(dir, "src", "other.bin"))) big.SetLength(1L << 43);
                File.WriteAllText(Path.Combine(dir, "src", "a.txt"), "alpha");
                File.WriteAllText(Path.Combine(dir, "src", "job", "b.txt"), "beta");

                // The "dest" folder does not exist yet, so MoveFile is expected to create it.
                FileOperation.MoveFile(Path.Combine(dir, "src", "a.txt"), Path.Combine(dir, "dest", "a.txt"));
                FileOperation.MoveDirectory(Path.Combine(dir, "src", "job"), Path.Combine(dir, "dest", "job"));
                Assert.Equal("alpha", File.ReadAllText(Path.Combine(dir, "dest", "a.txt")));
                Assert.Equal("beta", File.ReadAllText(Path.Combine(dir, "dest", "job", "b.txt")));
                Assert.False(File.Exists(Path.Combine(dir, "src", "a.txt")));
                Assert.False(Directory.Exists(Path.Combine(dir, "src", "job")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void BluetoothAddressConvertsBothWaysAndRejectsMalformed()
        {
            // The six bytes are read most significant first, so 01:02 gives 0x0102 = 258.
            Assert.Equal(258, SysUtil.ConvertBluetoothAddressToLong("00:00:00:00:01:02"));
            // Lowercase input comes back uppercase, and the leading zero of 0f is kept.
            Assert.Equal("AA:BB:CC:DD:EE:0F", SysUtil.ConvertBluetoothAddressToString(SysUtil.ConvertBluetoothAddressToLong("aa:bb:cc:dd:ee:0f")));
            // Three groups instead of six yield 0 rather than an exception.
            Assert.Equal(0, SysUtil.ConvertBluetoothAddressToLong("00:11:22"));
        }

        [Fact]
        public void UsbStorageIsUnavailableWithoutUsbHostFeature()
        {
            Assert.False(SysUtil.IsExternalStorageAvailable(StorageMedium.USB_Storage));
            Assert.Equal(string.Empty, SysUtil.GetExternalStoragePath(StorageMedium.USB_Storage));
        }
    }
}
