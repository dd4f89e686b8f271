/*
 * Fixed tracing switches: tracing always reports disabled, and slow operations are measured
 * against a 20 millisecond warning threshold.
 */
namespace Core.Framework.Extension.Implementation
{
    public static class PerformanceTracingOptions
    {
        public static bool IsTracingEnabled
        {
            get
            {
                return false;
            }
        }

        public const int WarningThresholdMilliseconds = 20;
    }
}
