// Stands in for Xamarin.Forms.Forms of Xamarin.Forms.Platform.Android (Forms.Init, Forms.Context,
// Forms.IsInitialized): Init hands Xamarin.Forms the platform services of the Android stand-in, so that
// Device (main thread, timers, platform name) and DependencyService work on net10.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>The context (activity) given to Init.</summary>
        public static Context Context { get; private set; }

        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            if (IsInitialized)
                return;
            Device.PlatformServices = new AndroidPlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.Info = new AndroidDeviceInfo();
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>Device services on the Android stand-in: its main looper is the UI thread.</summary>
    internal class AndroidPlatformServices : IPlatformServices
    {
        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public bool IsInvokeRequired => Looper.MyLooper() != Looper.MainLooper;

        public void BeginInvokeOnMainThread(Action action) => new Handler(Looper.MainLooper).Post(action);

        public Ticker CreateTicker() => new AndroidTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            var bytes = MD5.HashData(Encoding.UTF8.GetBytes(input));
            var sb = new StringBuilder(bytes.Length * 2);
            foreach (var b in bytes)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        public Color GetNamedColor(string name) => Color.Default;

        // The text sizes (sp) of Xamarin.Forms on Android.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        // No native layout: an element asks for what it requests, else nothing.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
            new SizeRequest(new Size(view.WidthRequest < 0 ? 0 : view.WidthRequest, view.HeightRequest < 0 ? 0 : view.HeightRequest));

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new System.Net.Http.HttpClient())
            {
                var response = await client.GetAsync(uri, cancellationToken).ConfigureAwait(false);
                return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync().ConfigureAwait(false) : null;
            }
        }

        public IIsolatedStorageFile GetUserStoreForApplication() =>
            new FolderStorage(global::Android.App.Application.Context.FilesDir.AbsolutePath);

        // The stand-in has no browser: the request is written to the error stream.
        public void OpenUriAction(Uri uri) => Console.Error.WriteLine("open uri: " + uri);

        public void QuitApplication() { }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            var handler = new Handler(Looper.MainLooper);
            Action tick = null;
            tick = () =>
            {
                if (callback())
                    handler.PostDelayed(tick, (long)interval.TotalMilliseconds);
            };
            handler.PostDelayed(tick, (long)interval.TotalMilliseconds);
        }
    }

    /// <summary>Animation ticks every 16 ms on the main looper while enabled.</summary>
    internal class AndroidTicker : Ticker
    {
        Timer m_timer;

        protected override void EnableTimer() =>
            m_timer = new Timer(_ => new Handler(Looper.MainLooper).Post(() => SendSignals()), null, 16, 16);

        protected override void DisableTimer()
        {
            m_timer?.Dispose();
            m_timer = null;
        }
    }

    /// <summary>A phone screen in portrait; the size comes from the stand-in settings.</summary>
    internal class AndroidDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize =>
            new Size(double.Parse(global::Android.App.StandInSettings.Get("SCREEN_WIDTH", "1080"), System.Globalization.CultureInfo.InvariantCulture),
                     double.Parse(global::Android.App.StandInSettings.Get("SCREEN_HEIGHT", "1920"), System.Globalization.CultureInfo.InvariantCulture));

        public override Size ScaledScreenSize => new Size(PixelScreenSize.Width / ScalingFactor, PixelScreenSize.Height / ScalingFactor);

        public override double ScalingFactor => ContextExtensions.Density;
    }

    /// <summary>The app's isolated storage: a folder.</summary>
    internal class FolderStorage : IIsolatedStorageFile
    {
        readonly string m_root;

        public FolderStorage(string root) { m_root = root; }

        string Full(string path) => Path.Combine(m_root, path);

        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }
}
