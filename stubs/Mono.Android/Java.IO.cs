// Stands in for the Java runtime's java.io (Java.IO): files hand on to System.IO.
using System;
using Android.Runtime;

namespace Java.IO
{
    public partial interface ISerializable : IJavaObject { }
    public partial interface ICloseable : IJavaObject { void Close(); }

    [Register("java/io/File", DoNotGenerateAcw = true)]
    public partial class File : Java.Lang.Object, ISerializable
    {
        public File(string pathname) { Path = pathname ?? throw new ArgumentNullException(nameof(pathname)); }
        public File(string parent, string child) : this(System.IO.Path.Combine(parent ?? "", child)) { }
        public File(File parent, string child) : this(parent?.Path, child) { }
        public File(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        /// <summary>
        /// Java's getCanonicalPath also resolves symbolic links, but this stub only returns the
        /// absolute path.
        /// </summary>
        public string CanonicalPath => AbsolutePath;
        public string Name => System.IO.Path.GetFileName(Path.TrimEnd('/'));
        public string Parent => System.IO.Path.GetDirectoryName(AbsolutePath);
        public File ParentFile => Parent == null ? null : new File(Parent);
        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
        public bool IsDirectory => System.IO.Directory.Exists(Path);
        public bool IsFile => System.IO.File.Exists(Path);
        public long Length() => IsFile ? new System.IO.FileInfo(Path).Length : 0;
        public bool CanRead()
        {
            try
            {
                if (System.IO.Directory.Exists(Path)) { System.IO.Directory.EnumerateFileSystemEntries(Path).GetEnumerator().MoveNext(); return true; }
                if (System.IO.File.Exists(Path)) { using (System.IO.File.OpenRead(Path)) return true; }
            }
            catch (UnauthorizedAccessException) { }
            catch (System.IO.IOException) { }
            return false;
        }
        public bool CanWrite() => Exists() && (new System.IO.FileInfo(Path).Attributes & System.IO.FileAttributes.ReadOnly) == 0;
        /// <summary>
        /// Java's mkdirs returns false when a file already sits at the path, but here
        /// Directory.CreateDirectory throws an IOException instead.
        /// </summary>
        public bool Mkdirs() { if (IsDirectory) return false; System.IO.Directory.CreateDirectory(Path); return true; }
        /// <summary>
        /// Java's mkdir fails when the parent directory is missing, but this stub creates every
        /// missing parent.
        /// </summary>
        public bool Mkdir() => Mkdirs();
        public bool Delete()
        {
            if (IsFile) { System.IO.File.Delete(Path); return true; }
            // Java's delete returns false for a directory that is not empty, but here
            // Directory.Delete throws an IOException.
            if (IsDirectory) { System.IO.Directory.Delete(Path); return true; }
            return false;
        }
        public string[] List() => IsDirectory ? Array.ConvertAll(System.IO.Directory.GetFileSystemEntries(Path), System.IO.Path.GetFileName) : null;
        public File[] ListFiles() => IsDirectory ? Array.ConvertAll(System.IO.Directory.GetFileSystemEntries(Path), p => new File(p)) : null;
        public long FreeSpace => new System.IO.DriveInfo(AbsolutePath).AvailableFreeSpace;
        public long TotalSpace => new System.IO.DriveInfo(AbsolutePath).TotalSize;
        public long UsableSpace => FreeSpace;
        public override string ToString() => Path;
    }

    public partial class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
        public IOException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public partial class FileNotFoundException : IOException
    {
        public FileNotFoundException() { }
        public FileNotFoundException(string message) : base(message) { }
    }

    /// <summary>An open file, by its path.</summary>
    public sealed partial class FileDescriptor : Java.Lang.Object
    {
        public FileDescriptor(string path) { Path = path; }
        public string Path { get; }
        public bool Valid() => System.IO.File.Exists(Path);
    }

    public abstract partial class Reader : Java.Lang.Object, ICloseable
    {
        internal System.IO.TextReader Text { get; set; }
        public virtual void Close() => Text?.Dispose();
        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }
    }

    public partial class FileReader : Reader
    {
        public FileReader(string fileName)
        {
            if (!System.IO.File.Exists(fileName)) throw new FileNotFoundException(fileName + " (No such file or directory)");
            Text = new System.IO.StreamReader(fileName);
        }
    }

    public partial class InputStreamReader : Reader
    {
        public InputStreamReader(System.IO.Stream stream) { Text = new System.IO.StreamReader(stream); }
    }

    public partial class BufferedReader : Reader
    {
        public BufferedReader(Reader reader) { Text = reader.Text; }
        public string ReadLine() => Text.ReadLine();
    }
}
