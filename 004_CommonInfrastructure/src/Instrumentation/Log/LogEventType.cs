/*
 * Log event kinds: Regular, Critical and MemoryCritical.
 */
namespace Common.Infrastructure.Instrumentation.Log
{
    public enum LogEventType
    {
        Regular,
        Critical,
        MemoryCritical
    }
}
