// Stand-in for the platform services that Xamarin.Forms.Platform.Android installs in Forms.Init (Device.PlatformServices):
// main-thread dispatch, timers, ticker, assemblies, hashes, named sizes, streams, the app's file store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class AndroidPlatformServices : IPlatformServices
    {
        /// <summary>Runs an action on the UI thread of the host; when null, actions run at once on the calling thread.</summary>
        public static Action<Action> MainThreadPost { get; set; }

        /// <summary>The app's private data folder (the file store of the application).</summary>
        public static string AppDataFolder { get; set; } = Path.Combine(Path.GetTempPath(), "RenvirioConnect");

        /// <summary>
        /// This is always false, so callers never hop threads. The Android library reports true
        /// whenever the calling thread is not the main looper's thread.
        /// </summary>
        public bool IsInvokeRequired => false;

        /// <summary>
        /// The theme is fixed to Light. The library reads the device's night-mode setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action)
        {
            var post = MainThreadPost;
            if (post != null) post(action);
            else action();
        }

        public Ticker CreateTicker() => new TimerTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 16;
                case NamedSize.Large: return 20;
                case NamedSize.Header: return 24;
                case NamedSize.Title: return 22;
                case NamedSize.Subtitle: return 18;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }

        /// <summary>
        /// Every name gives Color.Default here. The library looks the name up among Android's
        /// system colours.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
            {
                var response = await client.GetAsync(uri, cancellationToken).ConfigureAwait(false);
                if (!response.IsSuccessStatusCode) return null;
                return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
            }
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStorage(AppDataFolder);

        /// <summary>
        /// The URI is only written to the trace here. The library starts an Android activity to
        /// view it.
        /// </summary>
        public void OpenUriAction(Uri uri) => System.Diagnostics.Trace.WriteLine("Open URI: " + uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => BeginInvokeOnMainThread(() =>
            {
                if (!callback()) timer.Dispose();
            }), null, interval, interval);
        }

        public void QuitApplication() { }

        /// <summary>Without native views, the size of a view is estimated from its text (8 by 20 units a character).</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as Entry)?.Text ?? (view as Editor)?.Text ?? "";
            var size = new Size(Math.Min(text.Length * 8.0, double.IsInfinity(widthConstraint) ? double.MaxValue : widthConstraint), 20);
            return new SizeRequest(size, size);
        }

        private class TimerTicker : Ticker
        {
            private Timer m_timer;
            protected override void EnableTimer() => m_timer = new Timer(_ => SendSignals(), null, 16, 16);
            protected override void DisableTimer() { m_timer?.Dispose(); m_timer = null; }
        }

        private class FolderStorage : IIsolatedStorageFile
        {
            private readonly string m_root;
            public FolderStorage(string root) { m_root = root; Directory.CreateDirectory(root); }
            private string Full(string path) => Path.Combine(m_root, path);

            public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTime(Full(path))));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(File.Open(Full(path), mode, access));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(File.Open(Full(path), mode, access, share));
        }
    }
}
