/*
 * Logs a reported failure as an error and, only when TestTools.AreEnabled is true, throws it as a
 * FailOnlyIfTestToolsEnabledException; otherwise the caller continues after logging. Each public
 * overload logs first and then hands off to RethrowIfNeeded, so the log entry exists even when the
 * exception is thrown.
 */
using System;
using System.Diagnostics;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Instrumentation;
using JetBrains.Annotations;

namespace Core.Framework.Extension.Application
{
    public static class DevFailStaticService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DevFailStaticService));

        public static void FailIfNeeded([NotNull]string message, [NotNull] Exception exception)
        {
            _logger.Error(exception, message);

            RethrowIfNeeded(exception);
        }

        public static void FailIfNeeded([NotNull] string message)
        {
            // With no exception to carry a stack trace, the current one is logged at info level
            // before the error message.
            _logger.Info("Stack trace: " + Environment.StackTrace);
            _logger.Error(message);

            RethrowIfNeeded(new FailOnlyIfTestToolsEnabledException(message));
        }

        public static void FailIfNeeded([NotNull] Exception exception)
        {
            _logger.Error(exception, exception.Message);

            RethrowIfNeeded(exception);
        }

        private static void RethrowIfNeeded(Exception exception)
        {
            if (TestTools.AreEnabled == false)
                return;

            // An exception already of this type is rethrown as it is and any other is wrapped, so
            // under test tools callers always see FailOnlyIfTestToolsEnabledException.
            if (exception is FailOnlyIfTestToolsEnabledException)
                throw exception;

            throw new FailOnlyIfTestToolsEnabledException("See inner exception for details", exception);
        }

        /// <summary>
        /// Calls to this method are left out of builds that do not define the D symbol; the body
        /// does nothing either way.
        /// </summary>
        [Conditional("D")]
        public static void BreakDebuggerIfAttached()
        {
            //NOOP
        }
    }
}
