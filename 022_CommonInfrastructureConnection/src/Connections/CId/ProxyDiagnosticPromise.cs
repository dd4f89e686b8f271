/*
 * Confirms that a connected proxy really reaches CId by sending a session-id request and waiting
 * for its reply. All the work starts in the constructor. The request is sent as a promise and
 * wrapped in a timeout driven by a main-thread timer. A reply completes with Success, and any
 * failure, including the timeout, completes with Failure. Each run gets a new GUID that is logged
 * at its start and end, so the lines of one run can be matched in the log.
 */
using System;
using System.Threading;
using Common.Domain.Connection.Promises;
using Common.Domain.CId;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Guid;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Infrastructure.Connection.Connections.CId
{
    public class ProxyDiagnosticPromise : Promise<PromiseResult>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger($"ProxyDiagnosticPromise");

        /// <summary>
        /// The five seconds cover the whole round trip, measured from when the request is sent.
        /// </summary>
        private static readonly TimeSpan _sessionIdRequestTimeout = 5.Seconds();

        [Obsolete("Use async await instead")]
        public ProxyDiagnosticPromise(ICIdConnection connection, CancellationToken cancellationToken,
            IPowerConsumingMainThreadTimerFactory powerConsumingMainThreadTimerFactory, IGuidService guidService) : base(cancellationToken)
        {
            var diagnosticId = guidService.CreateNewGuidString();
            _logger.Info("Proxy diagnostic " + diagnosticId + " started");
            // The caller's token goes both to this promise's base and to the request, so
            // cancelling it reaches both.
            connection.SendRequestAsPromise(new ProtoCHGetSessionIdReq(), cancellationToken)
                .WrapWithTimeout(powerConsumingMainThreadTimerFactory, _sessionIdRequestTimeout)
                .OnSuccess(r =>
                {
                    _logger.Info("ProtoCHGetSessionIdRes received, proxy has connection to CId, diagnosticId is " +
                                 diagnosticId);
                    RaiseCompleted(PromiseResult.Success);
                })
                .OnFailure(r =>
                {
                    _logger.Info(
                        $"ProtoCHGetSessionIdRes has not been received in time: [${_sessionIdRequestTimeout.TotalSeconds}] seconds. Proxy failed diagnostic, diagnosticId is {diagnosticId}. Details: {r.Error}");
                    RaiseCompleted(PromiseResult.Failure);
                });
        }
    }
}
