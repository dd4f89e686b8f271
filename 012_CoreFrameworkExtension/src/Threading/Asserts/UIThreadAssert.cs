/*
 * Mirrors MainThreadAssert for the UI thread. Initialize stores the strategy, and each check logs
 * an error with the stack trace while uninitialized, or logs the stack trace and calls
 * DevFailStaticService.FailIfNeeded when the current thread fails the strategy.
 */
using System;
using System.Diagnostics;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Core.Framework.Extension.Threading.Asserts
{
    public static class UIThreadAssert
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("UIThreadAssert");

        private static bool _initialized;
        private static ICheckThreadStrategy _checkThreadStrategy;

        internal static void ThreadIsAlwaysUI()
        {
            AssertThreadIsUI();
        }

        [Conditional("DEBUG")]
        internal static void ThreadIsUIInDebug()
        {
            AssertThreadIsUI();
        }

        private static void AssertThreadIsUI()
        {
            // Uninitialized use does not throw; it is only reported in the log, and the caller
            // continues.
            if (!_initialized)
            {
                _logger.Info(Environment.StackTrace);
                _logger.Error("UIThreadAssert is not initialized yet");
            }
            else
            {
                if (!_checkThreadStrategy.IsCurrentThreadValid())
                {
                    _logger.Info(Environment.StackTrace);
                    DevFailStaticService.FailIfNeeded("Thread is not UIThread");
                }
            }
        }

        public static void Initialize(ICheckThreadStrategy checkThreadStrategy)
        {
            _initialized = true;
            _checkThreadStrategy = checkThreadStrategy;
        }
    }
}
