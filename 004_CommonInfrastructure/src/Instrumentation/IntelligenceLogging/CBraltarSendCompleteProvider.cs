/*
 * Process-wide auto-reset event that starts unsignaled. Each Set releases one waiting thread, and
 * the event then resets.
 */
using System.Threading;

namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    public class CBraltarSendCompleteProvider
    {
        public static readonly AutoResetEvent SendCompletedEvent = new AutoResetEvent(false);
    }
}
