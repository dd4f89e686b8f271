namespace Android.Util
{
    /// <summary>Logcat: lines go to stderr as "P/tag: message", so that stdout stays the device's screen.</summary>
    public static class Log
    {
        public static TextWriter Output { get; set; } = Console.Error;

        public static LogPriority MinimumPriority { get; set; } = LogPriority.Info;

        public static int WriteLine(LogPriority priority, string tag, string msg)
        {
            // Android's Log writes every priority and leaves filtering to logcat; this stub drops
            // lines below MinimumPriority.
            if (priority < MinimumPriority)
            {
                return 0;
            }

            var line = $"{priority.ToString()[0]}/{tag}: {msg}";
            lock (Output)
            {
                Output.WriteLine(line);
            }

            return line.Length;
        }

        public static int Verbose(string tag, string msg) => WriteLine(LogPriority.Verbose, tag, msg);

        public static int Debug(string tag, string msg) => WriteLine(LogPriority.Debug, tag, msg);

        public static int Info(string tag, string msg) => WriteLine(LogPriority.Info, tag, msg);

        public static int Warn(string tag, string msg) => WriteLine(LogPriority.Warn, tag, msg);

        public static int Error(string tag, string msg) => WriteLine(LogPriority.Error, tag, msg);

        public static int Error(string tag, string msg, Java.Lang.Throwable tr) => WriteLine(LogPriority.Error, tag, msg + System.Environment.NewLine + tr);

        /// <summary>
        /// Ignores the tag, unlike Android, which reads a per-tag setting.
        /// </summary>
        public static bool IsLoggable(string tag, LogPriority level) => level >= MinimumPriority;
    }
}
