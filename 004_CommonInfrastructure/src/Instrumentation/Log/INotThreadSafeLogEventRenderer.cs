/*
 * Renders a log event. As the name states, it is not thread-safe.
 */
namespace Common.Infrastructure.Instrumentation.Log
{
    public interface INotThreadSafeLogEventRenderer
    {
        RenderedLogEvent Render(ILogEvent logEvent);
    }
}
