// Stands in for the Java runtime's java.util.zip (Java.Util.Zip): hands on to System.IO.Compression.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Java.Util.Zip
{
    public partial class ZipEntry : Java.Lang.Object
    {
        public ZipEntry(string name) { Name = name ?? throw new ArgumentNullException(nameof(name)); }
        public string Name { get; }
        public long Size { get; set; } = -1;
        public long CompressedSize { get; set; } = -1;
        public long Time { get; set; } = -1;
        public bool IsDirectory => Name.EndsWith("/");
        public override string ToString() => Name;
    }

    /// <summary>Reads the entries of a zip stream one after another, like java.util.zip.ZipInputStream.</summary>
    public partial class ZipInputStream : Java.Lang.Object
    {
        readonly Stream source;
        ZipArchive archive;
        IEnumerator<ZipArchiveEntry> entries;
        Stream current;

        public ZipInputStream(Stream input) { source = input ?? throw new ArgumentNullException(nameof(input)); }

        void Open()
        {
            if (archive != null) return;
            Stream s = source;
            if (!s.CanSeek)
            {
                // A source that cannot seek is read whole into memory at the first NextEntry,
                // whereas Java's ZipInputStream reads entries as it goes.
                var ms = new MemoryStream();
                s.CopyTo(ms);
                ms.Position = 0;
                s = ms;
            }
            archive = new ZipArchive(s, ZipArchiveMode.Read, leaveOpen: true);
            entries = archive.Entries.GetEnumerator();
        }

        public ZipEntry NextEntry
        {
            get
            {
                Open();
                CloseEntry();
                if (!entries.MoveNext()) return null;
                var e = entries.Current;
                current = e.FullName.EndsWith("/") ? Stream.Null : e.Open();
                return new ZipEntry(e.FullName) { Size = e.Length, CompressedSize = e.CompressedLength, Time = e.LastWriteTime.ToUnixTimeMilliseconds() };
            }
        }

        /// <summary>Bytes of the current entry; -1 at its end (or with no entry open).</summary>
        public int Read(byte[] buffer) => Read(buffer, 0, buffer.Length);
        public int Read(byte[] buffer, int offset, int length)
        {
            if (current == null) return -1;
            if (length == 0) return 0;
            int n = current.Read(buffer, offset, length);
            return n <= 0 ? -1 : n;
        }

        public void CloseEntry() { current?.Dispose(); current = null; }

        public void Close()
        {
            CloseEntry();
            archive?.Dispose();
            source.Close();
        }

        protected override void Dispose(bool disposing) { if (disposing) Close(); }
    }

    /// <summary>Writes entries one after another into a zip stream, like java.util.zip.ZipOutputStream.</summary>
    public partial class ZipOutputStream : Java.Lang.Object
    {
        readonly Stream target;
        readonly ZipArchive archive;
        Stream current;
        bool closed;

        public ZipOutputStream(Stream output)
        {
            target = output ?? throw new ArgumentNullException(nameof(output));
            archive = new ZipArchive(output, ZipArchiveMode.Create, leaveOpen: true);
        }

        public void PutNextEntry(ZipEntry entry)
        {
            CloseEntry();
            // Only the name is used, so a Time set on the entry is not written, unlike Java's
            // ZipOutputStream, which stores it.
            var e = archive.CreateEntry(entry.Name);
            current = e.Open();
        }

        public void Write(byte[] buffer) => Write(buffer, 0, buffer.Length);
        public void Write(byte[] buffer, int offset, int count)
        {
            if (current == null) throw new Java.IO.IOException("no current ZIP entry");
            current.Write(buffer, offset, count);
        }

        public void CloseEntry() { current?.Dispose(); current = null; }
        /// <summary>
        /// Unlike Java's finish, this writes no central directory; the archive is completed only
        /// when Close disposes it.
        /// </summary>
        public void Finish() { CloseEntry(); }

        public void Close()
        {
            if (closed) return;
            closed = true;
            CloseEntry();
            archive.Dispose();
            target.Close();
        }

        protected override void Dispose(bool disposing) { if (disposing) Close(); }
    }
}
