/*
 * Writes each rendered log message to Android logcat under the logger's name. The message is split
 * by ChunksUpto with a 400 limit and newline as separator, and each chunk gets its own Log.Info
 * call.
 */
using Android.Util;
using Common.Infrastructure.Instrumentation.Log;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
    public class DroidConsoleLogTarget : IConsoleLogEventsTarget
    {
        private const int AndroidMaxLogLineLength = 400;

        public void OnLogEvent(RenderedLogEvent newLogEvent)
        {
            foreach (var chunk in newLogEvent.FormattedMessage.ChunksUpto(AndroidMaxLogLineLength, '\n'))
            {
                Log.Info(newLogEvent.LogEvent.LoggerName, chunk);
            }
        }
    }
}
