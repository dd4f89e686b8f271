/*
 * Times a block of code during test-tool runs and logs the time when it is long enough.
 */
using System;
using System.Diagnostics;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Instrumentation;

namespace Mobile.Droid.Infrastructure.Services
{
    public static class TestToolsPerformanceLog
    {
        private const long NotifyWhenOperationTakesAsMuchAsMs = 5;

        public static IDisposable Measure(string key)
        {
            // With test tools off, a shared no-op disposable is returned, so callers can wrap code
            // in using either way.
            if (TestTools.AreEnabled == false)
            {
                return EmptyDisposable.Instance;
            }

            var stopWatch = new Stopwatch();
            stopWatch.Start();

            return new RelayDisposable(() =>
            {
                stopWatch.Stop();
                // Logging happens only when the result is disposed: 4 ms is not logged, while 5 ms
                // or more is.
                if (stopWatch.ElapsedMilliseconds >= NotifyWhenOperationTakesAsMuchAsMs)
                {
                    _logger.Info($"{key} took {stopWatch.ElapsedMilliseconds}ms");
                }
            });
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TestToolsPerformanceLog));
    }
}
