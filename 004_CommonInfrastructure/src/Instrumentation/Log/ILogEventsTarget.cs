/*
 * A receiver of rendered log events, one call per event.
 */
namespace Common.Infrastructure.Instrumentation.Log
{
    public interface ILogEventsTarget
    {
        void OnLogEvent(RenderedLogEvent newLogEvent);
    }
}
