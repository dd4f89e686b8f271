/*
 * Sorts network exceptions into expected noise and real errors, and logs each at a matching level.
 * Handle unwraps the exception with GetRealException and then tries, in order, a SocketException
 * found by FindInnerException, an IOException with a listed message, an AuthenticationException
 * caused by a Mono TLS exception, and an InvalidOperationException with a listed message. The
 * first match ends processing, and anything unmatched is logged as an error.
 * TryHandleAuthenticationException is a separate entry point that recognizes only a disposed
 * MobileAuthenticatedStream.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Security.Authentication;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Core.Framework.Extension.Sockets
{
    public static class NetworkErrorHandler
    {
        public const SocketError NotFatalSocketError = SocketError.WouldBlock;

        /// <summary>
        /// These socket codes are dropped silently; a ConnectionReset, for example, produces no log
        /// entry at all.
        /// </summary>
        public static readonly SocketError[] IgnoredSocketErrorCodes =
        {
            SocketError.WouldBlock,
            SocketError.TimedOut,
            SocketError.NetworkDown,
            SocketError.ConnectionReset,
            SocketError.AddressNotAvailable,
            SocketError.HostUnreachable
        };

        /// <summary>
        /// These codes are also dropped silently, because HandleSocketException treats both lists
        /// the same way.
        /// </summary>
        public static readonly SocketError[] AfterBackgroundStateIgnoredSocketErrorCodes =
        {
            SocketError.Shutdown,
            SocketError.NotConnected,
            SocketError.NotSocket
        };

        /// <summary>
        /// The inner exception is matched by its full type name, so no compile-time reference to
        /// that type is needed.
        /// </summary>
        private const string MonoSecurityInterfaceTlsException = "Mono.Security.Interface.TlsException";

        /// <summary>
        /// Matched as case-sensitive substrings of the exception message, so a listed phrase can
        /// sit inside a longer message.
        /// </summary>
        public static readonly string[] IgnoredIOExceptionMessages =
        {
            "Authentication failed because the remote party has closed the transport stream",
            "Remote prematurely closed connection",
            "The requested address is not valid in this context"
        };

        public static readonly string[] IgnoredInvalidOperationExceptionMessages =
        {
            "This operation is only allowed using a successfully authenticated context"
        };

        public static bool TryHandleAuthenticationException(Exception exception, string errorMessage, ILogger externalLogger)
        {
            // Looks for an ObjectDisposedException under the unwrapped exception, and the
            // null-conditional access treats a missing one as unknown.
            var objectDisposedException = exception.GetRealException().FindInnerException<ObjectDisposedException>();

            var isKnownException = objectDisposedException?.ObjectName == "MobileAuthenticatedStream";

            if (!isKnownException)
            {
                return false;
            }

            // A known disposal is logged at Info and reported as handled, so callers skip their
            // own logging.
            externalLogger.InfoException(objectDisposedException, errorMessage);

            return true;
        }

        public static void Handle(Exception exception, string errorMessage, ILogger externalLogger)
        {
            var realException = exception.GetRealException();

            // A SocketException found here is handled before the message checks run, even when the
            // outer exception would match one of them.
            if (TryHandleAsSocketException(realException, errorMessage, externalLogger))
            {
                return;
            }

            if (TryHandleAsIOException(realException, errorMessage, externalLogger))
            {
                return;
            }

            if (TryHandleAsAuthenticationException(realException, errorMessage, externalLogger))
            {
                return;
            }

            if (TryHandleInvalidOperationException(realException, errorMessage, externalLogger))
            {
                return;
            }

            // Unmatched exceptions are logged as errors with the unwrapped exception.
            externalLogger.Error(realException, errorMessage);
        }

        private static bool TryHandleAsSocketException(Exception exception, string errorMessage, ILogger logger)
        {
            var socketException = exception.FindInnerException<SocketException>();
            if (socketException != null)
            {
                HandleSocketException(socketException, errorMessage, logger);
            }

            // Returns true for every SocketException, including ones logged as errors, so Handle
            // stops here either way.
            return socketException != null;
        }

        private static void HandleSocketException(SocketException socketException, string errorMessage, ILogger externalLogger)
        {
            if (IgnoredSocketErrorCodes.Contains(socketException.SocketErrorCode))
            {
                return;
            }

            if (AfterBackgroundStateIgnoredSocketErrorCodes.Contains(socketException.SocketErrorCode))
            {
                return;
            }

            // Unlisted codes such as AccessDenied get a warning with the exception and an error
            // line like "SocketErrorCode: [AccessDenied] ...".
            externalLogger.Warn(socketException, errorMessage);
            externalLogger.Error(string.Format("SocketErrorCode: [{0}] {1}", socketException.SocketErrorCode, socketException.Message));
        }

        private static bool TryHandleAsAuthenticationException(Exception exception, string errorMessage, ILogger externalLogger)
        {
            // Only the unwrapped exception itself is tested here, not its inner chain.
            var authenticationException = exception as AuthenticationException;
            if (authenticationException != null)
            {
                if (authenticationException.InnerException?.GetType().FullName == MonoSecurityInterfaceTlsException)
                {
                    externalLogger.Warn(exception, errorMessage);
                    return true;
                }
            }
            return false;
        }

        private static bool TryHandleAsIOException(Exception exception, string errorMessage, ILogger externalLogger)
        {
            // Both the type and a listed phrase must match; an IOException with any other message
            // falls through to the next check.
            var isIoException = exception is global::System.IO.IOException
                                && IgnoredIOExceptionMessages.Any(exception.Message.Contains);

            if (isIoException)
            {
                externalLogger.Warn("Specific IOException has been handled. Report will not be sent to cBraltar. Error message: " + errorMessage);
            }

            return isIoException;
        }

        private static bool TryHandleInvalidOperationException(Exception exception, string errorMessage, ILogger logger)
        {
            // As with IOException, any other message falls through to the final error log.
            var isInvalidOperationException = exception is InvalidOperationException
                                              && IgnoredInvalidOperationExceptionMessages.Any(exception.Message.Contains);

            if (isInvalidOperationException)
            {
                logger.Warn("Specific InvalidOperationException has been handled. Report will not be sent to cBraltar. Error message: " +
                    errorMessage);
            }

            return isInvalidOperationException;
        }
    }
}
