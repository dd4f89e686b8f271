/*
 * Logger that keeps the base DummyLogger output and, only when the build configuration shows test
 * tools, also writes each formatted line to Android logcat at Debug priority under the tag
 * "DroidApplication".
 */
using Android.Util;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Instrumentation;

namespace Mobile.Droid.miriNex.Logs
{
    public class DroidDummyLogger : DummyLogger
    {
        public DroidDummyLogger(string name) : base(name)
        {
        }

        protected override void WriteLine(string severity, string message)
        {
            // The base output always runs first, whatever the flag; logcat only receives an extra
            // copy.
            base.WriteLine(severity, message);
            WriteToLogcatIfNeeded(severity, message);
        }

        private void WriteToLogcatIfNeeded(string severity, string message)
        {
            if (!MobileBuildConfiguration.Instance.ShowTestTools)
            {
                return;
            }

            // GetOutputMessage comes from the base class, so the logcat text uses the same
            // formatting as the base output.
            var content = GetOutputMessage(severity, message);
            Log.WriteLine(LogPriority.Debug, "DroidApplication", content);
        }
    }
}
