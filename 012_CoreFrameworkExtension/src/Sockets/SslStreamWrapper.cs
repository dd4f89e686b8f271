/*
 * Runs the client TLS handshake on an SslStream with a blocking wait bounded by a timeout, and
 * owns both the stream and the cancellation source used to abort the handshake.
 * AuthenticateAsClient returns normally on success and throws TimeoutException if the handshake
 * has not finished in time; otherwise it rethrows the handshake's own exception. Faults are also
 * logged by a continuation through NetworkErrorHandler. Dispose cancels any pending handshake
 * before disposing the stream.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Security;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;

namespace Core.Framework.Extension.Sockets
{
    public class SslStreamWrapper : ISslStream
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SslStreamWrapper");

        private readonly int _authenticateTimeoutInSeconds;
        private readonly SslStream _sslStream;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly CancellationToken _cancellationToken;
        private readonly Stopwatch _stopwatch = new Stopwatch();

        public SslStreamWrapper(SslStream sslStream, int authenticateTimeoutInSeconds)
        {
            _sslStream = sslStream;
            _authenticateTimeoutInSeconds = authenticateTimeoutInSeconds;
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
        }

        public void AuthenticateAsClient(string host)
        {
            _stopwatch.Restart();
            var authenticationOptions = new SslClientAuthenticationOptions { TargetHost = host };
            var task = _sslStream
                .AuthenticateAsClientAsync(authenticationOptions, _cancellationToken);
            // Converts seconds to milliseconds for WaitAny, so a 10 second limit waits 10000 ms.
            var timeoutMilliseconds = _authenticateTimeoutInSeconds * 1000;
            // WaitAny returns 0 once the task has finished in any state, including faulted, and -1
            // on timeout, so this flag means finished in time rather than succeeded.
            var isAuthenticated = Task.WaitAny(new Task[] { task }, timeoutMilliseconds) == 0;
            task.HandleException()
                .ContinueWith(result =>
                {
                    var exception = result.Exception;
                    _stopwatch.Stop();
                    // A disposed MobileAuthenticatedStream is logged at Info only; anything else
                    // gets a timing warning and full classification.
                    if (!NetworkErrorHandler.TryHandleAuthenticationException(exception, "AuthenticateAsClient error occurred", _logger))
                    {
                        _logger.Warn(exception, "AuthenticateAsClient error occured. " +
                                                "Timeout elapsed: " + (isAuthenticated ? "false" : string.Format("{0} sec elapsed", _authenticateTimeoutInSeconds)) + ". " +
                                                string.Format("Total elapsed milliseconds until error: {0} ms.", _stopwatch.ElapsedMilliseconds));
                        NetworkErrorHandler.Handle(exception, "AuthenticateAsClient error occurred", _logger);
                    }
                }, TaskContinuationOptions.OnlyOnFaulted);

            if (!isAuthenticated)
            {
                // Cancellation is requested before throwing, so the abandoned handshake is asked
                // to stop.
                _cancellationTokenSource.Cancel();
                throw new TimeoutException(string.Format("AuthenticateAsClient failed. Timeout {0} sec has expired", _authenticateTimeoutInSeconds));
            }

            // Rethrows the handshake's exception unwrapped if the handshake faulted, and the
            // continuation logs it as well.
            task.GetAwaiter().GetResult();
            _stopwatch.Stop();
        }

        public Stream GetStream()
        {
            return _sslStream;
        }

        public void Dispose()
        {
            _cancellationTokenSource.CancelAndDispose();
            _sslStream.Dispose();
        }
    }
}
