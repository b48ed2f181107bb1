// Stands in for the Android support library's document files (Android.Support.V4.Provider): a
// document tree is a folder (see Android.Net.Uri.LocalPath).
using System.IO;

namespace Android.Support.V4.Provider
{
    public partial class DocumentFile : Java.Lang.Object
    {
        DocumentFile(Android.Net.Uri uri) { Uri = uri; }
        public Android.Net.Uri Uri { get; }
        public string Name => Path.GetFileName(Uri.LocalPath.TrimEnd('/'));
        public bool Exists() => File.Exists(Uri.LocalPath) || Directory.Exists(Uri.LocalPath);
        public bool Delete()
        {
            if (File.Exists(Uri.LocalPath)) File.Delete(Uri.LocalPath);
            else if (Directory.Exists(Uri.LocalPath)) Directory.Delete(Uri.LocalPath, true);
            else return false;
            return true;
        }
        public static DocumentFile FromTreeUri(Android.Content.Context context, Android.Net.Uri treeUri) => new DocumentFile(treeUri);
        public static DocumentFile FromFile(Java.IO.File file) => new DocumentFile(Android.Net.Uri.FromFile(file));
        /// <summary>
        /// The MIME type is ignored here, unlike the support library, which passes it to the
        /// provider; File.Create empties any existing file of this name.
        /// </summary>
        public DocumentFile CreateFile(string mimeType, string displayName)
        {
            var dir = Uri.LocalPath;
            Directory.CreateDirectory(dir);
            var path = Path.Combine(dir, displayName);
            using (File.Create(path)) { }
            return new DocumentFile(Android.Net.Uri.Parse("file://" + path));
        }
        public DocumentFile CreateDirectory(string displayName)
        {
            var path = Path.Combine(Uri.LocalPath, displayName);
            Directory.CreateDirectory(path);
            return new DocumentFile(Android.Net.Uri.Parse("file://" + path));
        }
    }
}
