/*
 * Decides whether an exception can be ignored by testing it against known cases in order: expected
 * web failures, the UnobservedTaskExceptionToBeHandled type, an ignorable stack trace, a disposed
 * network stream and Firebase Remote Config fetch failures. Evaluation stops at the first match.
 */
using System;
using System.Net;
using Mobile.ViewModels.Exceptions;

namespace Mobile.Infrastructure.Exceptions
{
    public static class IgnorableExceptionDetector
    {
        public static bool IsExceptionIgnorable(Exception exception)
        {
            return IsExpectedWebException(exception) ||
                   exception is UnobservedTaskExceptionToBeHandled ||
                   IgnorableStackTraceDetector.IsIgnorableStackTrace(exception.GetType(), exception.StackTrace) ||
                   IsNetworkStreamDisposedException(exception) ||
                   IsFirebaseRemoteConfigFetchException(exception);
        }

        private static bool IsFirebaseRemoteConfigFetchException(Exception exception)
        {
            // Matches on the full ToString text, which includes the message, inner exceptions and
            // stack trace, so a wrapped fetch error also counts.
            return exception != null && (exception.ToString().Contains("FirebaseRemoteConfigFetchException") || exception.ToString().Contains("ErrorDomain Code=8002") || exception.ToString().Contains("ErrorDomain Code=8003"));
        }

        private static bool IsExpectedWebException(Exception exception)
        {
            var webException = exception as WebException;

            // Only connect failures, cancelled requests or text mentioning NameResolutionFailure
            // count; other statuses such as Timeout are not ignored.
            return webException != null && (webException.Status == WebExceptionStatus.ConnectFailure || webException.Status == WebExceptionStatus.RequestCanceled || webException.ToString().Contains("NameResolutionFailure"));
        }

        /// <summary>
        /// On Xamarin Android when cookie CTraderAuthToken expired, TcpSocketTransport.CallbackReceiverCompletitionSource.SetException() of our Tcp Connection throw ObjectDisposedException
        /// </summary>
        private static bool IsNetworkStreamDisposedException(Exception exception)
        {
            // Needs both an ObjectDisposedException (or subclass) and the NetworkStream object
            // name in its text.
            return exception is ObjectDisposedException && exception.ToString().Contains("Object name: 'System.Net.Sockets.NetworkStream'");
        }
    }
}
