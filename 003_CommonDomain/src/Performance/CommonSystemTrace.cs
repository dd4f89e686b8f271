/*
 * Static entry point for trace sections. Before Initialize, Measure returns
 * EmptyDisposable.Instance; afterwards it returns the platform tracer's handle, so callers can use
 * a using block either way. By default it logs both start and end.
 */
using System;
using Core.Framework.Extension.Disposables;

namespace Common.Domain.Performance
{
    public class CommonSystemTrace
    {
        private static IPlatformSpecificSystemTrace _platformSpecificSystemTrace;

        public static void Initialize(IPlatformSpecificSystemTrace platformSpecificSystemTrace)
        {
            _platformSpecificSystemTrace = platformSpecificSystemTrace;
        }

        public static IDisposable Measure(string sectionName, SystemTraceLoggingMode loggingMode = SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd)
        {
            return _platformSpecificSystemTrace != null ? _platformSpecificSystemTrace.Start(sectionName, loggingMode) : EmptyDisposable.Instance;
        }
    }
}
