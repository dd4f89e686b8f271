/*
 * Checks that code runs on the main thread, using a strategy supplied through Initialize. Before
 * initialization a check only logs the stack trace and an error; after it, a wrong thread logs the
 * stack trace and calls DevFailStaticService.FailIfNeeded. ThreadIsMainInDebug carries
 * Conditional("DEBUG"), so calls to it disappear from builds without that symbol.
 */
using System;
using System.Diagnostics;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Core.Framework.Extension.Threading.Asserts
{
    public static class MainThreadAssert
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MainThreadAssert");
        private static ICheckThreadStrategy _checkThreadStrategy;
        private static bool _initialized;

        internal static void ThreadIsAlwaysMain()
        {
            AssertThreadIsMain();
        }

        public static bool IsMainThread()
        {
            // Requires Initialize to have run, since until then the strategy field is null.
            return _checkThreadStrategy.IsCurrentThreadValid();
        }

        [Conditional("DEBUG")]
        internal static void ThreadIsMainInDebug()
        {
            AssertThreadIsMain();
        }

        private static void AssertThreadIsMain()
        {
            if (!_initialized)
            {
                _logger.Info(Environment.StackTrace);
                _logger.Error("MainThreadAssert is not initialized yet");
            }
            else
            {
                if (!_checkThreadStrategy.IsCurrentThreadValid())
                {
                    _logger.Info(Environment.StackTrace);
                    DevFailStaticService.FailIfNeeded("Thread is not MainThread");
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
