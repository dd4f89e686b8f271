/*
 * Levels ordered by value from Trace (0) to Fatal (5). Off (6) is the highest.
 */
namespace Common.Infrastructure.Instrumentation.Log
{
    public enum LogLevelEnum
    {
        Trace = 0,

        Debug = 1,

        Info = 2,

        Warn = 3,

        Error = 4,

        Fatal = 5,

        Off = 6
    }
}
