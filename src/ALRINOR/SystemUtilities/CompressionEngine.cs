/*
 * Builds zip archives from files and directory trees, optionally preceded by a
 * BinaryFormatter-serialized header entry, and extracts archives back into a directory, reading
 * that header separately on demand. Each public entry point first compares a byte total against
 * free space reported by MemoryManager, then streams data through AddToZip or ReadFromZip. Those
 * methods push progress into the shared m_processedBytes/m_totalBytes pair and poll the
 * IProgressTransaction for cancellation. A cancelled CompressFiles deletes the partial archive and
 * a cancelled extraction deletes every path recorded in m_decompressedInfos; in both cases the
 * cancellation is swallowed and the method returns normally.
 */
using Android.App;
using Android.Net;
using Android.Support.V4.Provider;
using Java.Util.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ALRINOR.SystemUtilities
{

    public class CompressionEngine
    {
        #region Members

        /// <summary>
        /// Chunk size in bytes for copying data into the archive and out of it; in AddToZip each
        /// chunk triggers one cancellation check and one progress report.
        /// </summary>
        private const int BUFFER_SIZE = 4000;

        /// <summary>
        /// the header file name to write
        /// </summary>
        private const String HEADER_NAME = "arc.zmsys";

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Source of cancellation and progress; several calls dereference it without a null check,
        /// so a null token passed to the constructor makes compression and extraction throw.
        /// </summary>
        private IProgressTransaction m_progressTransaction;

        #endregion Members

        #region Methods

        /// <summary>
        /// compress a set of directory in a file.
        /// </summary>
        public void CompressFiles(IEnumerable<CompressionDirectory> inFiles, String sOutFile, String subFolder = null, object header = null)
        {
            Stream stream = null;
            DocumentFile outDocument = null;

            try
            {
                Int64 availableBytes = 0;
                bool isExternalStorage = sOutFile.StartsWith("content://");

                if (isExternalStorage) // write in external storage (USB storage on Android)
                {
                    // For URIs the free space is taken from whichever external medium
                    // MemoryManager reports, not from the URI itself.
                    availableBytes = MemoryManager.Instance.AvailableMemory(StorageType.External);
                }
                else // write in internal storage
                {
                    availableBytes = MemoryManager.Instance.AvailableMemory(System.IO.Path.GetDirectoryName(sOutFile));
                }

                // Uncompressed size of all listed paths; it also becomes the denominator for
                // progress in ProcessedBytes.
                m_totalBytes = inFiles.SelectMany(item => item.Files).Sum(item => new FileInfo(item).Length);

                // Equality also fails, so 100 MB free for 100 MB of input throws; the compression
                // ratio is not taken into account.
                if (availableBytes <= m_totalBytes)
                {
                    throw new FileOperationOutOfMemoryException();
                }

                // Appends ".zip" unless the name already ends in "zip" in any case: "backup"
                // becomes "backup.zip" while "backup.ZIP" stays. This happens after the space
                // check and before the URI is split.
                sOutFile += !sOutFile.EndsWith("zip", StringComparison.InvariantCultureIgnoreCase) ? ".zip" : "";

                if (isExternalStorage)
                {
                    // example "content://com.android.externalstorage.documents/tree/B3B3-A5DA%3A/1BirYjJ1ZwklOldtKH2gM4/file.arc.zip"

                    int lastIndex = sOutFile.LastIndexOf('/');

                    // Splits at the last slash: everything before it is the tree URI of the target
                    // folder, and the remainder becomes the display name passed to CreateFile.
                    string dirUri = sOutFile.Substring(0, lastIndex);
                    string filename = sOutFile.Substring(lastIndex + 1);


                    var selectedDirectory = Android.Net.Uri.Parse(dirUri);

                    var rootUri = DocumentFile.FromTreeUri(Application.Context,
                        selectedDirectory);

                    // The output stream is opened on the new document's URI, not on the composed
                    // string.
                    var file = rootUri.CreateFile("application/zip", filename);
                    outDocument = file;

                    stream = Application.Context.ContentResolver.OpenOutputStream(file.Uri);
                }
                else
                {
                    var sDir = System.IO.Path.GetDirectoryName(sOutFile);

                    // Creates missing parent folders so FileMode.Create below does not fail on a
                    // fresh path.
                    if (!Directory.Exists(sDir))
                    {
                        Directory.CreateDirectory(sDir);
                    }

                    stream = new FileStream(sOutFile, FileMode.Create);
                }

                var directories = new List<CompressionDirectory>();

                // Merges inputs that share a ZipDirectory into one CompressionDirectory so each
                // archive folder gets a single directory entry. The Files setter then drops
                // duplicate paths across the merged groups; for example "docs" and "/docs/" both
                // normalize to "docs/" and merge.
                foreach (var directoryGroup in inFiles.GroupBy(item => item.ZipDirectory))
                {
                    var directoryGroupList = directoryGroup.ToList();

                    if (directoryGroupList.Any())
                    {
                        directories.Add(new CompressionDirectory(directoryGroupList[0].ZipDirectory,
                            directoryGroupList.SelectMany(item => item.Files).ToArray()));
                    }
                }


                // Checked before any archive bytes are written, so a cancel here leaves only an
                // empty output file to delete.
                m_progressTransaction.ThrowIfCancellationRequested();

                using (stream)
                {
                    // With no directories the output file remains but holds no zip structure, not
                    // even a header entry.
                    if (directories.Count > 0)
                    {
                        using (ZipOutputStream zipOutputStream = new ZipOutputStream(stream))
                        {
                            try
                            {
                                // The header is serialized into memory so AddToZip can stream it
                                // as the archive's first entry, at the root under HEADER_NAME,
                                // which is the name ReadHeader searches for.
                                if (header != null)
                                {
                                    BinaryFormatter bf = new BinaryFormatter();

                                    MemoryStream ms = new MemoryStream();

                                    bf.Serialize(ms, header);

                                    // Rewinds after serialization; without it AddToZip would read
                                    // from the end and write an empty entry.
                                    ms.Position = 0;

                                    AddToZip(HEADER_NAME, "", ms, zipOutputStream);
                                }


                                foreach (var directory in directories)
                                {
                                    // Polled between folders; AddFilesToArchive and AddToZip also
                                    // poll per file and per chunk.
                                    m_progressTransaction.ThrowIfCancellationRequested();

                                    AddFilesToArchive(zipOutputStream, directory);
                                }

                            }
                            finally
                            {
                                zipOutputStream.Close();
                            }
                        }
                    }
                }
            }
            catch (TransactionCanceledException tex)
            {
                // Cancellation is logged and not rethrown, so callers see a normal return and must
                // check their token to tell a cancelled run apart.
                log.Debug(tex.Message, tex);

                // Releases the handle before deleting so the delete does not meet an open file.
                stream?.Dispose();

                // delete the final file when aborted
                if (outDocument != null)
                {
                    outDocument.Delete();
                }
                else if (File.Exists(sOutFile))
                {
                    // For the local path sOutFile already carries the ".zip" suffix here, because
                    // the append ran before any cancellation check.
                    File.Delete(sOutFile);
                }
            }
            finally
            {
                stream?.Dispose();
            }
        }

        /// <summary>
        /// compress a set of file in a file.
        /// </summary>
        public void CompressFiles(string[] inFiles, String sOutFile, object header = null)
        {
            // Wraps the flat list as one group with an empty ZipDirectory, so the files land at
            // the archive root with no folder entry.
            CompressFiles(new[]
            {
                new CompressionDirectory("", inFiles)
            }, sOutFile, null, header);
        }

        /// <summary>
        /// compress a full directory in a file.
        /// </summary>
        public void CompressDirectory(String sInDir, String sOutFile, object header = null)
        {
            // Creates the output's parent before measuring, so the upward walk in AvailableMemory
            // stops at that folder.
            var dir = System.IO.Path.GetDirectoryName(sOutFile);
            if (dir != null && !System.IO.Directory.Exists(dir))
            {
                System.IO.Directory.CreateDirectory(dir);
            }

            // sOutFile itself does not exist yet, so AvailableMemory walks up to its parent
            // folder.
            Int64 availableBytes = MemoryManager.Instance.AvailableMemory(sOutFile);

            // Counts every file in the whole tree, recursively, as the uncompressed total.
            m_totalBytes = Directory.GetFiles(sInDir, "*", SearchOption.AllDirectories).Sum(item => new FileInfo(item).Length);

            if (availableBytes <= m_totalBytes)
            {
                throw new FileOperationOutOfMemoryException();
            }

            sOutFile += !sOutFile.EndsWith("zip", StringComparison.InvariantCultureIgnoreCase) ? ".zip" : "";

            // This path has no cancellation handling: a TransactionCanceledException from
            // AddFilesToArchive propagates to the caller and the partial file stays on disk.
            using (FileStream fsOut = new FileStream(sOutFile, FileMode.Create))
            {
                using (ZipOutputStream zipOutputStream = new ZipOutputStream(fsOut))
                {
                    if (header != null)
                    {
                        BinaryFormatter bf = new BinaryFormatter();

                        MemoryStream ms = new MemoryStream();

                        bf.Serialize(ms, header);

                        ms.Position = 0;

                        AddToZip(HEADER_NAME, "", ms, zipOutputStream);
                    }

                    // begin recursion
                    AddFilesToArchive(zipOutputStream, new CompressionDirectory("", sInDir));
                    // Closing writes the zip central directory; it runs inside the using block so
                    // the FileStream is still open at that point.
                    zipOutputStream.Close();
                }
            }
        }

        /// <summary>
        /// decompress a file in a directory.
        /// </summary>
        public void DecompressToDirectory(Stream stmCompressedFile, String sDir, bool bOverwrite = false)
        {
            // Used only for the size-survey pass, and closed in the outer finally.
            ZipInputStream zipInputStream = null;

            // Fresh list per call; every path created in this run is appended so that cancellation
            // can remove exactly those paths.
            m_decompressedInfos = new List<string>();

            try
            {
                // The space check needs two passes over the data, so it runs only for seekable
                // streams; other streams are extracted without a check and report progress as -1.
                if (stmCompressedFile.CanSeek)
                {
                    try
                    {
                        // Compressed length is the progress denominator, paired later with the
                        // stream Position in ProcessedBytes.
                        m_totalBytes = stmCompressedFile.Length;
                    }
                    catch (Exception)
                    {
                        m_totalBytes = -1;
                    }

                    long availableMemory = MemoryManager.Instance.AvailableMemory(sDir);
                    double bytesCompressed = 0;

                    zipInputStream = new ZipInputStream(stmCompressedFile);

                    ZipEntry entry = null;

                    // The first pass walks entry headers only; entry.Size is the uncompressed
                    // size, which Java reports as -1 when unknown, so the sum can be zero or
                    // negative.
                    while ((entry = zipInputStream.NextEntry) != null)
                    {
                        bytesCompressed += entry.Size;
                    }

                    // Fallback estimate: a 10 000 000-byte archive is assumed to need 12 000 000
                    // bytes.
                    if (bytesCompressed <= 0)
                    {
                        try
                        {
                            bytesCompressed = stmCompressedFile.Length * 1.2;
                        }
                        catch (Exception)
                        {
                            log.Debug("stream does not has a length");
                        }
                    }

                    if (availableMemory <= bytesCompressed)
                    {
                        throw new FileOperationOutOfMemoryException();
                    }

                    // Rewinds for the second ZipInputStream, because the first one has consumed
                    // the data.
                    stmCompressedFile.Position = 0;
                }

                using (ZipInputStream zipStream = new ZipInputStream(stmCompressedFile))
                {
                    m_progressTransaction.ThrowIfCancellationRequested();

                    try
                    {
                        while (ReadFromZip(sDir, zipStream, bOverwrite))
                        {
                            m_progressTransaction.ThrowIfCancellationRequested();

                            // Progress is the compressed stream position over its length; for
                            // example, position 2 500 000 of 10 000 000 reports 25.
                            ProcessedBytes = stmCompressedFile.CanSeek ? stmCompressedFile.Position : -1;
                        }
                    }
                    finally
                    {
                        zipStream.Close();
                    }
                }
            }
            catch (TransactionCanceledException)
            {
                // remove all files unzipped
                foreach (var path in m_decompressedInfos)
                {
                    // The recorded list mixes files and folders, so both checks are tried; folder
                    // deletion is recursive and also removes files inside it.
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                        log.Debug("removing file:" + path);
                    }

                    if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                        log.Debug("removing directory:" + path);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any other failure is logged and rethrown, and the files extracted so far stay on
                // disk.
                log.Error(ex);
                throw;
            }
            finally
            {
                if (zipInputStream != null)
                {
                    zipInputStream.Close();
                }

                // The caller's stream is closed here even on success, so it cannot be reused after
                // this call.
                stmCompressedFile.Close();
            }
        }

        public void DecompressToDirectory(String sCompressedFile, String sDir, bool bOverwrite = false)
        {
            // FileShare.None keeps other openers out during both passes; the 100 report below also
            // runs after a swallowed cancellation.
            using (FileStream fsInput = new FileStream(sCompressedFile, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                DecompressToDirectory(fsInput, sDir, bOverwrite);
            }

            m_progressTransaction.Report(100);
        }

        /// <summary>
        /// Returns null, the default for a class, when the file is missing, without opening
        /// anything.
        /// </summary>
        public static T ReadHeader<T>(String sCompressedFile) where T : class
        {
            if (File.Exists(sCompressedFile))
            {
                using (FileStream fsInput = new FileStream(sCompressedFile, FileMode.Open, FileAccess.Read))
                {
                    return ReadHeader<T>(fsInput);
                }
            }

            return default(T);
        }

        /// <summary>
        /// Scans entries in order until one is named HEADER_NAME. Any failure, including a type
        /// rejected by HeaderBinder, is logged and yields null. The caller's stream stays open
        /// because the wrapper's Close does nothing.
        /// </summary>
        public static T ReadHeader<T>(Stream inFile) where T : class
        {
            ZipInputStream zipInputStream = null;

            zipInputStream = new ZipInputStream(new ZipInputHackWrapperStream(inFile));

            try
            {
                ZipEntry zipEntry = null;

                while ((zipEntry = zipInputStream.NextEntry) != null)
                {
                    if (zipEntry.Name == HEADER_NAME)
                    {
                        // header
                        BinaryFormatter bf = new BinaryFormatter();
                        // Restricts deserialization to T; any other type name throws
                        // SerializationException, which the general catch below logs.
                        bf.Binder = new HeaderBinder(typeof(T));

                        MemoryStream ms = new MemoryStream();

                        int bytesOut = 0;

                        byte[] buffer = new byte[1024];

                        // The whole entry is buffered in memory before deserializing; Read returns
                        // 0 or less at the end of the entry.
                        while ((bytesOut = zipInputStream.Read(buffer)) > 0)
                        {
                            ms.Write(buffer, 0, bytesOut);
                        }

                        ms.Position = 0;

                        return bf.Deserialize(ms) as T;
                    }
                }
            }
            catch (Java.Lang.ArrayIndexOutOfBoundsException)  // Use ArrayIndexOutOfBoundsException as controlled abortion
            {
                log.Debug("forced reading abort");
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);

            }
            finally
            {
                try
                {
                    log.Debug("closing zip stream");
                    zipInputStream.Close();
                }
                catch (Exception ex)
                {
                    log.Debug(ex.Message, ex);
                }
            }

            // Reached when no entry carries HEADER_NAME or when reading failed.
            return default(T);
        }

        #endregion Methods

        #region private Methods

        /// <summary>
        /// Writes one folder's contents: first a directory entry when ZipDirectory is non-empty,
        /// then each path is either recursed into as a subfolder or copied as a file under the
        /// ZipDirectory prefix. For example, ZipDirectory "docs/" with path "/sdcard/a/pics"
        /// recurses with "docs/pics/" and that folder's listing.
        /// </summary>
        private void AddFilesToArchive(ZipOutputStream stream, CompressionDirectory compressionDirectory)
        {
            if (!string.IsNullOrEmpty(compressionDirectory.ZipDirectory))
            {
                var entry = new ZipEntry(compressionDirectory.ZipDirectory);
                stream.PutNextEntry(entry);
            }

            foreach (var file in compressionDirectory.Files)
            {
                m_progressTransaction.ThrowIfCancellationRequested();

                if (Directory.Exists(file))
                {
                    // The trailing slash makes GetDirectoryName return the folder itself, whose
                    // last segment GetFileName then yields: "/sdcard/a/pics/" gives
                    // "/sdcard/a/pics", then "pics".
                    var directory = file.EndsWith("/") ? file : file + "/";

                    AddFilesToArchive(stream, new CompressionDirectory(compressionDirectory.ZipDirectory + Path.GetFileName(Path.GetDirectoryName(directory)), file));
                }
                else
                {
                    // Files keep only their file name, placed under the current ZipDirectory
                    // prefix.
                    AddToZip(file, compressionDirectory.ZipDirectory, stream);
                }
            }

            if (!string.IsNullOrEmpty(compressionDirectory.ZipDirectory))
            {
                stream.CloseEntry();
            }
        }

        private void AddToZip(string fileName, String zipFolder, ZipOutputStream stream)
        {
            using (FileStream fsIn =  new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                AddToZip(Path.GetFileName(fileName), zipFolder, fsIn, stream);
            }
        }

        /// <summary>
        /// Copies a stream into a new entry named zipFolder + dataName in BUFFER_SIZE chunks,
        /// polling for cancellation and advancing ProcessedBytes per chunk. It closes dataBytes at
        /// the end, so callers cannot reuse that stream.
        /// </summary>
        private void AddToZip(string dataName, string zipFolder, Stream dataBytes, ZipOutputStream stream)
        {
            ZipEntry entry = new ZipEntry(zipFolder + dataName);
            stream.PutNextEntry(entry);
            byte[] buffer = new byte[BUFFER_SIZE];
            int read;

            while ((read = dataBytes.Read(buffer, 0, buffer.Length)) > 0)
            {
                m_progressTransaction.ThrowIfCancellationRequested();

                if (m_progressTransaction != null)
                {
                    // Description shows the entry's own name, without its folder prefix.
                    m_progressTransaction.Description = dataName;
                }

                stream.Write(buffer, 0, read);

                ProcessedBytes += read;
            }
            
            stream.CloseEntry();
            dataBytes.Close();
        }

        /// <summary>
        /// Compression only adds to this count and no method resets it to zero; extraction
        /// overwrites it with the stream position.
        /// </summary>
        private long m_processedBytes;
        private List<string> m_decompressedInfos;
        /// <summary>
        /// Progress denominator: the uncompressed total when compressing, and the compressed length
        /// (or -1 if unreadable) when extracting.
        /// </summary>
        private long m_totalBytes;

        /// <summary>
        /// Every set reports percent = 100 * processed / total; for example, 2 000 of 8 000 bytes
        /// reports 25, and the float factor keeps fractions.
        /// </summary>
        private long ProcessedBytes
        {
            get
            {
                return m_processedBytes;
            }
            set
            {
                m_processedBytes = value;

                if (m_progressTransaction != null)
                {
                    m_progressTransaction.Report(100.0f * m_processedBytes / m_totalBytes);
                }
            }
        }

        /// <summary>
        /// Handles one entry per call and returns true, or false once no entry remains;
        /// DecompressToDirectory loops on it. The header entry and any entry resolving outside
        /// targetDir are skipped but still consumed, so the loop continues.
        /// </summary>
        private bool ReadFromZip(String targetDir, ZipInputStream archiveStream, bool bOverwrite)
        {
            targetDir = targetDir.EndsWith("/") ? targetDir : targetDir + "/";
            ZipEntry entry = archiveStream.NextEntry;
            
            if (entry != null)
            {
                // The header is matched by suffix ignoring case, so "sub/ARC.ZMSYS" is skipped as
                // well.
                if (!entry.Name.EndsWith(HEADER_NAME, StringComparison.InvariantCultureIgnoreCase) && IsInsideDirectory(targetDir, entry.Name))
                {
                    if (entry.IsDirectory)
                    {
                        // Only folders that did not already exist are recorded, so a cancel does
                        // not remove folders that were there before.
                        if (!Directory.Exists(targetDir + entry.Name))
                        {
                            m_decompressedInfos.Add(targetDir + entry.Name);
                        }

                        Directory.CreateDirectory(targetDir + entry.Name);
                    }                    
                    else
                    {
                        // targetDir itself is recorded only when this call creates it, and its
                        // recursive deletion on cancel then removes everything extracted into it.
                        if (!Directory.Exists(targetDir))
                        {
                            Directory.CreateDirectory(targetDir);
                            m_decompressedInfos.Add(targetDir);
                        }

                        var fullPath = targetDir + entry.Name;

                        // Existing files are kept unless bOverwrite is set; a kept file is not
                        // recorded, while an overwritten one is recorded and so is deleted on
                        // cancel.
                        if (bOverwrite || !File.Exists(fullPath))
                        {
                            int count;
                            byte[] data = new byte[BUFFER_SIZE];

                            // Entries like "a/b/c.txt" can arrive without their folder entries, so
                            // the parent chain is created here; these intermediate folders are not
                            // recorded.
                            var fileDirectory = Path.GetDirectoryName(fullPath);

                            if (!Directory.Exists(fileDirectory))
                            {
                                Directory.CreateDirectory(fileDirectory);
                            }

                            using (FileStream fsOut = new FileStream(fullPath, FileMode.Create))
                            {
                                var nowTime = DateTime.Now;
                                log.Debug("file to decompress:" + entry.Name);

                                while ((count = archiveStream.Read(data)) > 0)// Java ZipInputStream.read throws ArrayIndexOutOfBoundsException with last(second) null byte
                                {
                                    fsOut.Write(data, 0, count);
                                }
                                log.Debug("seconds decompress:" + (DateTime.Now - nowTime));
                            }

                            m_decompressedInfos.Add(fullPath);
                        }
                    }
                }

                // Closing the entry moves the stream to the next header whether or not the entry's
                // data was read.
                archiveStream.CloseEntry();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Resolves both paths with GetFullPath so ".." segments collapse before the comparison.
        /// For example, targetDir "/data/out/" with entry "../x" gives "/data/x", which is
        /// rejected. The trailing "/" on root stops "/data/outer" from matching "/data/out".
        /// </summary>
        private static bool IsInsideDirectory(string targetDir, string entryName)
        {
            var root = Path.GetFullPath(targetDir);
            root = root.EndsWith("/") ? root : root + "/";
            var full = Path.GetFullPath(targetDir + entryName);
            return full.StartsWith(root, StringComparison.Ordinal);
        }
        #endregion private Methods

        #region constructors

        /// <summary>
        /// Supplies a fresh ProgressCancellationToken so calls without a caller token still have
        /// something to poll and report to.
        /// </summary>
        public CompressionEngine()
            :this(new ProgressCancellationToken())
        {
        }

        public CompressionEngine(IProgressTransaction token)
        {
            m_progressTransaction = token;
        }
        #endregion constructors

        #region classes
        /// <summary>
        /// One archive folder plus the filesystem paths to place in it; folder paths among them are
        /// expanded by AddFilesToArchive.
        /// </summary>
        public class CompressionDirectory
        {
            private string m_zipDirectory;
            private string[] m_files;

            public string ZipDirectory
            {
                get => m_zipDirectory;
                // Strips one leading slash and adds a trailing slash when missing: "/backup"
                // becomes "backup/", and "" stays "" for the root. A null value throws at
                // StartsWith, so pass "" for the root.
                set
                {
                    m_zipDirectory = value;

                    if (m_zipDirectory.StartsWith("/"))
                    {
                        m_zipDirectory = m_zipDirectory.Remove(0, 1);
                    }

                    if (m_zipDirectory.Length > 0 && !m_zipDirectory.EndsWith("/"))
                    {
                        m_zipDirectory += "/";
                    }
                }
            }

            public string[] Files
            {
                get => m_files;
                // Removes only exact duplicate strings, so "a/x" and "a//x" both remain.
                set => m_files = value.Distinct().ToArray();
            }

            public CompressionDirectory(string zipDirectory, string[] files)
            {
                ZipDirectory = zipDirectory;
                Files = files;
            }

            /// <summary>
            /// Lists only the immediate files and subfolders; deeper levels are reached through the
            /// recursion in AddFilesToArchive.
            /// </summary>
            public CompressionDirectory(string zipDirectory, string directory)
            {
                ZipDirectory = zipDirectory;
                Files = Directory.GetFileSystemEntries(directory);
            }
        }

        /// <summary>
        /// lets the header read only as the type the caller asks for, so an archive cannot make objects of other types.
        /// </summary>
        private class HeaderBinder : SerializationBinder
        {
            private readonly Type m_type;

            public HeaderBinder(Type type)
            {
                m_type = type;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Compares the full type name and the simple assembly name only, so a different
                // version of the same assembly still binds.
                if (typeName == m_type.FullName && new AssemblyName(assemblyName).Name == m_type.Assembly.GetName().Name)
                {
                    return m_type;
                }

                throw new SerializationException("unexpected type in archive header: " + typeName);
            }
        }

        /// <summary>
        /// Read-only, forward-only view over another stream. Close does nothing, so the inner
        /// stream stays open for its owner, and Position is a plain auto-property not tied to the
        /// inner stream.
        /// </summary>
        private class ZipInputHackWrapperStream : Stream
        {
            private readonly Stream m_inner;
            private int m_lastRead = -1;

            public ZipInputHackWrapperStream(Stream stream)
            {
                this.m_inner = stream;
            }

            public override void Flush()
            {
                throw new NotSupportedException();
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                var result = m_inner.Read(buffer, offset, count);

                // When this read and the previous one both return 0 at the inner stream's end,
                // Int32.MaxValue is returned instead of 0. m_lastRead stays 0, so later reads
                // repeat it; reads of 512, 0, 0 return 512, 0, Int32.MaxValue. The inner stream
                // must support Position and Length.
                if (result == 0 &&
                    m_lastRead == 0 &&
                    this.m_inner.Position == this.m_inner.Length &&
                    count > 0)
                    return Int32.MaxValue;

                return this.m_lastRead = result;
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                throw new NotSupportedException();
            }

            public override void SetLength(long value)
            {
                throw new NotSupportedException();
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                throw new NotSupportedException();
            }

            public override bool CanRead => true;
            public override bool CanSeek => false;
            public override bool CanWrite => false;
            public override long Length => throw new NotSupportedException();

            public override void Close() { }

            public override long Position { get; set; }
        }
        #endregion classes        
    }
}
