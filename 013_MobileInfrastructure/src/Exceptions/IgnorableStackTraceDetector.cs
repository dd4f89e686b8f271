/*
 * Recognises stack traces that may be ignored; the one rule is a NullReferenceException whose
 * trace is three lines ending in a thread-pool callback.
 */
using System;

namespace Mobile.Infrastructure.Exceptions
{
    public static class IgnorableStackTraceDetector
    {
        public static bool IsIgnorableStackTrace(Type exceptionType, string stackTrace)
        {
            return IsNullReferenceExceptionFromThreadPoolWithOnly3Lines(exceptionType, stackTrace);
        }

        /// <summary>
        ///After oppening zoomed image "null reference exception" whith stack trace from ThreadPool with 3 lines is thrown
        /// </summary>
       private static bool IsNullReferenceExceptionFromThreadPoolWithOnly3Lines(Type exceptionType, string stackTrace)
        {
            // Compares the exact type, so subclasses of NullReferenceException do not match.
            var isNullReferenceException = exceptionType == typeof(NullReferenceException);

            if (!isNullReferenceException)
            {
                return false;
            }

            // Empty entries are dropped before counting, so a trailing newline adds no line; two
            // frames plus a third line containing ThreadPoolWaitCallback.PerformWaitCallback
            // returns true, while four lines return false.
            var stackTraceLines = stackTrace.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            var hasExactly3Lines = stackTraceLines.Length == 3;

            if (!hasExactly3Lines)
            {
                return false;
            }

            var thirdStackTraceLine = stackTraceLines[2];

            return thirdStackTraceLine.Contains("ThreadPoolWaitCallback") && thirdStackTraceLine.Contains("PerformWaitCallback");
        }
    }
}
