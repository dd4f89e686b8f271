/*
 * Blocks until a wait handle is signaled, logging and timing the wait as an important startup
 * event only when it actually has to block.
 */
using System.Threading;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Mobile.Infrastructure.Extensions
{
    public static class WaitHandleExtensions
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(WaitHandleExtensions));

        public static void WaitOneWithLog(this WaitHandle waitHandle, string message)
        {
            // If wait handle is already set, we don't need to log the whole wait procedure
            if (waitHandle.WaitOne(0))
            {
                // If the zero-timeout poll succeeded on an auto-reset handle it has already
                // consumed the signal, so returning here is required; waiting again would block.
                return;
            }

            using (StartupPerformanceService.Instance.Measure(message, PerformanceEventLevel.Important))
            {
                _logger.Info(message);
                // Waits with no timeout, so this returns only once the handle is signaled, and the
                // measured span covers the whole wait.
                waitHandle.WaitOne();
            }
        }
    }
}
