// Stand-in for Plugin.FilePicker (Xam.Plugin.FilePicker): CrossFilePicker.Current.PickFile() returning the chosen file's path and bytes.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.FilePicker.Abstractions;

namespace Plugin.FilePicker.Abstractions
{
    public class FileData : IDisposable
    {
        private readonly Func<Stream> m_streamGetter;

        public FileData() { }
        public FileData(string filePath, string fileName, Func<Stream> streamGetter)
        {
            FilePath = filePath;
            FileName = fileName;
            m_streamGetter = streamGetter;
        }

        public string FileName { get; set; }
        public string FilePath { get; set; }

        private byte[] m_data;
        public byte[] DataArray
        {
            get
            {
                if (m_data != null) return m_data;
                using (var s = GetStream())
                using (var ms = new MemoryStream())
                {
                    s.CopyTo(ms);
                    return m_data = ms.ToArray();
                }
            }
            set { m_data = value; }
        }

        public Stream GetStream() => m_streamGetter != null ? m_streamGetter() : m_data != null ? new MemoryStream(m_data) : File.OpenRead(FilePath);

        public void Dispose() { }
    }

    public interface IFilePicker
    {
        Task<FileData> PickFile(string[] allowedTypes = null);
        Task<bool> SaveFile(FileData fileToSave);
        void OpenFile(string fileToOpen);
    }
}

namespace Plugin.FilePicker
{
    /// <summary>The host decides which file the user picks: <see cref="Chooser"/> returns a path, or null when the user cancels.</summary>
    public class FilePickerImplementation : IFilePicker
    {
        public static Func<string[], Task<string>> Chooser { get; set; }

        public async Task<FileData> PickFile(string[] allowedTypes = null)
        {
            var chooser = Chooser;
            // With no Chooser set, the pick counts as cancelled and gives null; the plugin itself
            // shows the platform's file picker.
            string path = chooser == null ? null : await chooser(allowedTypes);
            if (string.IsNullOrEmpty(path)) return null;
            return new FileData(path, Path.GetFileName(path), () => File.OpenRead(path));
        }

        public Task<bool> SaveFile(FileData fileToSave)
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            File.WriteAllBytes(Path.Combine(dir, fileToSave.FileName), fileToSave.DataArray);
            return Task.FromResult(true);
        }

        /// <summary>
        /// This does nothing, while the plugin opens the file in an app on the device.
        /// </summary>
        public void OpenFile(string fileToOpen) { }
    }

    public static class CrossFilePicker
    {
        private static readonly Lazy<IFilePicker> s_impl = new Lazy<IFilePicker>(() => new FilePickerImplementation());
        public static bool IsSupported => true;
        public static IFilePicker Current => s_impl.Value;
    }
}
