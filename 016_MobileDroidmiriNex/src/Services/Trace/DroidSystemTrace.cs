using System;
using System.Diagnostics;
using Common.Domain.Performance;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Services.Trace
{
    /// <summary>
    /// Trace sections of the app: each section logs its start and its end with the time it took,
    /// as the logging mode asks. Sections are measured only while a debugger is attached, so a
    /// normal run pays nothing for them.
    /// </summary>
    public class DroidSystemTrace : IPlatformSpecificSystemTrace
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidSystemTrace));

        public bool IsAvailable => Debugger.IsAttached;

        public IDisposable Start(string sectionName, SystemTraceLoggingMode loggingMode)
        {
            if (loggingMode.HasFlag(SystemTraceLoggingMode.LogStart))
                _logger.Debug($"Begin {sectionName}");

            return new Section(sectionName, loggingMode);
        }

        private sealed class Section : IDisposable
        {
            private readonly string _sectionName;
            private readonly SystemTraceLoggingMode _loggingMode;
            private readonly Stopwatch _stopwatch = Stopwatch.StartNew();
            private bool _isDisposed;

            public Section(string sectionName, SystemTraceLoggingMode loggingMode)
            {
                _sectionName = sectionName;
                _loggingMode = loggingMode;
            }

            public void Dispose()
            {
                if (_isDisposed)
                    return;

                _isDisposed = true;
                if (_loggingMode.HasFlag(SystemTraceLoggingMode.LogEnd))
                    _logger.Debug($"End {_sectionName} ({_stopwatch.ElapsedMilliseconds} ms)");
            }
        }
    }
}
