// Stands in for the Android OS log and utilities (Android.Util): the log goes to standard error.
using System;

namespace Android.Util
{
    public enum LogPriority { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7 }

    public static partial class Log
    {
        static int Write(LogPriority p, string tag, string msg)
        {
            Console.Error.WriteLine($"{p.ToString()[0]}/{tag}: {msg}");
            return (msg?.Length ?? 0);
        }
        public static int Verbose(string tag, string msg) => Write(LogPriority.Verbose, tag, msg);
        public static int Debug(string tag, string msg) => Write(LogPriority.Debug, tag, msg);
        public static int Info(string tag, string msg) => Write(LogPriority.Info, tag, msg);
        public static int Warn(string tag, string msg) => Write(LogPriority.Warn, tag, msg);
        public static int Error(string tag, string msg) => Write(LogPriority.Error, tag, msg);
        public static int Verbose(string tag, string format, params object[] args) => Write(LogPriority.Verbose, tag, string.Format(format, args));
        public static int Debug(string tag, string format, params object[] args) => Write(LogPriority.Debug, tag, string.Format(format, args));
        public static int Info(string tag, string format, params object[] args) => Write(LogPriority.Info, tag, string.Format(format, args));
        public static int Warn(string tag, string format, params object[] args) => Write(LogPriority.Warn, tag, string.Format(format, args));
        public static int Error(string tag, string format, params object[] args) => Write(LogPriority.Error, tag, string.Format(format, args));
        public static int WriteLine(LogPriority priority, string tag, string msg) => Write(priority, tag, msg);
        public static int WriteLine(LogPriority priority, string tag, string format, params object[] args) => Write(priority, tag, string.Format(format, args));
        public static bool IsLoggable(string tag, LogPriority level) => true;
    }
}
