// The example that plays Android for Renvirio Connect, and no more: it tells the Android stand-in
// what to report (from host.settings), creates the launcher activity through the stand-in, runs its
// lifecycle, shows the screen as text and delivers touches. Input lines (stdin): "tap TEXT",
// "hold TEXT" (a long press on a row), "type TEXT", "back", "wait SECONDS", "quit". After the start and after each line it prints the top
// page (or popup, or Android dialog).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using StandIns;
using Environment = System.Environment;
using StandInSettings = StandIns.StandInSettings;

namespace Host
{
    internal static class Program
    {
        static readonly Instrumentation s_instrumentation = new Instrumentation();
        static readonly Screen s_screen = new Screen();

        static int Main(string[] args)
        {
            if (!args.Contains("--settings") && !File.Exists("host.settings"))
                args = args.Concat(new[] { "--settings", Path.Combine(AppContext.BaseDirectory, "host.settings") }).ToArray();
            var settings = new StandInSettings("host", args, new Dictionary<string, string>
            {
                ["files"] = "app-data",
                ["bluetooth"] = "",
                ["network"] = "true",
                ["gps"] = "",
                ["mocklocation"] = "false",
                ["licenceServer"] = "http://127.0.0.1:8085/ws",
            });
            // The app's data folder holds its files (and, beside them, its internal files and cache) and the storage.
            string appData = Path.GetFullPath(Path.Combine(settings.SettingsFolder, settings.Get("files")));
            Report("FILES", Path.Combine(appData, "files"));
            Report("STORAGE", Path.Combine(appData, "storage"));
            Report("BT", settings.Get("bluetooth"));
            Report("NETWORK", settings.GetBool("network") ? "1" : "0");
            Report("GPS", settings.GetPath("gps"));
            Report("MOCKLOCATION", settings.GetBool("mocklocation") ? "1" : "0");
            // Not Android's part: the base address of the maker's licence and update server, which the
            // app takes as a setting, points at the licence server stand-in on this machine.
            ALRINOR.Renvirio.AppCore.MyWorldUpdateManagerBase.ServerAddress = settings.Get("licenceServer");
            Console.Error.WriteLine("host: app data " + appData + "; paired Bluetooth \"" + settings.Get("bluetooth") + "\"; network " +
                (settings.GetBool("network") ? "up" : "down") + "; GPS fixes " + settings.GetPath("gps"));

            // The app's log goes to stderr, as Android's logcat (errors only).
            var logcat = new log4net.Appender.ConsoleAppender { Target = "Console.Error", Threshold = log4net.Core.Level.Error, Layout = new log4net.Layout.PatternLayout("logcat %level %logger: %message%newline") };
            logcat.ActivateOptions();
            log4net.Config.BasicConfigurator.Configure(log4net.LogManager.GetRepository(typeof(Program).Assembly), logcat);

            FileChooser.Install();
            Instrumentation.ActivityStarted += intent =>
            {
                if (intent.TargetType != null && typeof(Activity).IsAssignableFrom(intent.TargetType))
                    ThreadPool.QueueUserWorkItem(_ => Launch(intent));
            };

            Type launcher = typeof(ALRINOR.Renvirio.RenvirioConnect.App).Assembly.GetTypes()
                .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Launch(new Intent(null, launcher).SetAction(Intent.ActionMain));
            Settle();
            Console.WriteLine(s_screen.Render(Top()));

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                Console.WriteLine("> " + line);
                string verb = line.Split(' ')[0].ToLowerInvariant();
                string rest = line.Substring(verb.Length).Trim();
                try
                {
                    switch (verb)
                    {
                        case "quit":
                            foreach (var a in Instrumentation.Activities.Reverse())
                                OnMain(() => { s_instrumentation.CallActivityOnPause(a); s_instrumentation.CallActivityOnStop(a); s_instrumentation.CallActivityOnDestroy(a); });
                            Environment.Exit(0);
                            break;
                        case "wait":
                            Thread.Sleep(TimeSpan.FromSeconds(double.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)));
                            break;
                        case "back":
                            Back();
                            break;
                        case "tap":
                            if (!OnMain(() => s_screen.Tap(rest)))
                                Console.WriteLine("(nothing to tap contains \"" + rest + "\")");
                            break;
                        case "hold":
                            if (!OnMain(() => s_screen.Hold(rest)))
                                Console.WriteLine("(no row to hold contains \"" + rest + "\")");
                            break;
                        case "type":
                            if (!OnMain(() => s_screen.Type(rest)))
                                Console.WriteLine("(no entry to type into)");
                            break;
                        default:
                            Console.WriteLine("(commands: tap TEXT, hold TEXT, type TEXT, back, wait SECONDS, quit)");
                            continue;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("(" + e.GetBaseException().Message + ")");
                }
                Settle();
                Console.WriteLine(s_screen.Render(Top()));
            }
            return 0;
        }

        static void Report(string name, string value)
        {
            if (Environment.GetEnvironmentVariable("ANDROID_STANDIN_" + name) == null && !string.IsNullOrEmpty(value))
                Environment.SetEnvironmentVariable("ANDROID_STANDIN_" + name, value);
        }

        /// <summary>Starts the activity the intent names in the app's task (a new one, or the running one brought to front).</summary>
        static void Launch(Intent intent) => OnMain(() => s_instrumentation.StartActivitySync(intent));

        /// <summary>The back key: a cancelable dialog closes, else the top activity gets it; a finished activity goes.</summary>
        static void Back()
        {
            OnMain(() =>
            {
                if (FileChooser.Showing != null)
                {
                    FileChooser.Showing.Pick(null);
                    return;
                }
                var dialog = Instrumentation.ShowingDialogs.LastOrDefault();
                if (dialog != null)
                {
                    if (dialog.Cancelable)
                        dialog.Cancel();
                    return;
                }
                var top = Instrumentation.Activities.LastOrDefault();
                top?.OnBackPressed();
            });
            Settle();
            OnMain(() =>
            {
                var top = Instrumentation.Activities.LastOrDefault();
                if (top == null || !top.IsFinishing)
                    return;
                s_instrumentation.CallActivityOnPause(top);
                s_instrumentation.CallActivityOnStop(top);
                s_instrumentation.CallActivityOnDestroy(top);
                var below = Instrumentation.Activities.LastOrDefault();
                if (below != null)
                {
                    s_instrumentation.CallActivityOnStart(below);
                    s_instrumentation.CallActivityOnResume(below);
                }
            });
            if (Instrumentation.Activities.Count == 0)
            {
                Console.WriteLine("(the app has closed)");
                Environment.Exit(0);
            }
        }

        static object Top() => (object)FileChooser.Showing ?? Instrumentation.ShowingDialogs.LastOrDefault() ?? (object)Instrumentation.Activities.LastOrDefault();

        /// <summary>Lets the app finish what a touch started: background work, then the main thread's queue.</summary>
        static void Settle()
        {
            for (int i = 0; i < 3; i++)
            {
                Thread.Sleep(150);
                OnMain(() => { });
            }
        }

        static void OnMain(Action action) => OnMain(() => { action(); return true; });

        /// <summary>Runs the function on the stand-in's main (UI) thread and waits for it.</summary>
        internal static T OnMain<T>(Func<T> function)
        {
            if (Looper.MyLooper() != null)
                return function();
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            new Handler(Looper.MainLooper).Post(() =>
            {
                try { done.SetResult(function()); }
                catch (Exception e) { done.SetException(e); }
            });
            if (!done.Task.Wait(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("the main thread did not answer");
            return done.Task.Result;
        }
    }
}
