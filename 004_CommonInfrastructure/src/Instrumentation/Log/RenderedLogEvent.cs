/*
 * Pairs the rendered line with the event it came from.
 */
namespace Common.Infrastructure.Instrumentation.Log
{
    public class RenderedLogEvent
    {
        public string FormattedMessage { get; }

        public ILogEvent LogEvent { get; }

        /// <summary>
        /// Falls back to an empty string when the event has no message, so it is never null.
        /// </summary>
        public string Description => LogEvent.Message ?? string.Empty;

        public RenderedLogEvent(string formattedMessage, ILogEvent logEvent)
        {
            FormattedMessage = formattedMessage;
            LogEvent = logEvent;
        }
    }
}
