/*
 * Logs one socket connection attempt under a logger named after host and port, and times it with a
 * stopwatch. The expected order is BeginConnect, which starts timing, followed by either
 * ConnectionEstablished, which stops timing, or Timeout and Error. Error reports elapsed time even
 * while the stopwatch is still running and then passes the exception to NetworkErrorHandler.
 */
using System;
using System.Diagnostics;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Core.Framework.Extension.Sockets
{
    public class SocketLogger
    {
        private readonly ILogger _logger;
        private readonly Stopwatch _stopwatch;

        /// <summary>
        /// Stays null until Timeout is called, which lets Error report whether a timeout expired
        /// and how long it was.
        /// </summary>
        private int? _timeoutSeconds;

        public SocketLogger(string host, int port)
        {
            _logger = LoggerFactory.GetClassLogger(string.Format("Socket to {0}:{1}", host, port));
            _stopwatch = new Stopwatch();
        }

        public void Timeout(int timeoutSeconds)
        {
            _timeoutSeconds = timeoutSeconds;
            _logger.Info(string.Format("Timeout {0} sec has expired", _timeoutSeconds));
        }

        public void ConnectionEstablished()
        {
            _stopwatch.Stop();
            _logger.Info(string.Format("Connection established in {0} ms", _stopwatch.ElapsedMilliseconds));
        }

        public void BeginConnect()
        {
            _logger.Info("Establishing socket connection");
            _stopwatch.Start();
        }

        public void Error(AggregateException resultException)
        {
            // With a 5 second timeout and 1200 ms elapsed, the message reads "Timeout elapsed: 5
            // sec elapsed. Total elapsed milliseconds until error: 1200 ms."
            _logger.Warn(resultException, "Socket error occured. " +
                                          "Timeout elapsed: " + (_timeoutSeconds.HasValue ? string.Format("{0} sec elapsed", _timeoutSeconds) : "false") + ". " +
                                          string.Format("Total elapsed milliseconds until error: {0} ms.", _stopwatch.ElapsedMilliseconds));

            NetworkErrorHandler.Handle(resultException, "Socket error occurred", _logger);
        }
    }
}
