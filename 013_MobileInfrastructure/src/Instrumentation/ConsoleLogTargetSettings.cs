/*
 * Holds the fixed minimum level, Info, for the console log target.
 */
using Common.Infrastructure.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation
{
    public static class ConsoleLogTargetSettings
    {
        public static readonly LogLevel MinLogLevel = LogLevel.Info;
    }
}
