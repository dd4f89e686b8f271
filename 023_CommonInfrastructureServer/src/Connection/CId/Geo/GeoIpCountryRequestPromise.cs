/*
 * A promise that fetches the geo-IP country over its own short-lived connection. It waits until
 * the allowance service permits connecting, then, on the main thread, creates a connection,
 * connects it and sends ProtoCHGeoIpCountryReq. It completes with the response, or with an
 * unsuccessful result if connecting fails. Cleanup disconnects and disposes that connection.
 */
using Common.Domain.CId;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.Connections;
using Common.Infrastructure.Connection.Connections.CId;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Server.Connection.CId.Geo
{
    public class GeoIpCountryRequestPromise : Promise<PromiseResultWithResponse>
    {
        private readonly IFactory<ICIdConnection> _cidConnectionFactory;
        private readonly IConnectionAllowanceService _connectionAllowanceService;
        private readonly IHubConnectPromiseFactory _hubConnectPromiseFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IPublicCancellationToken _publicCancellationToken;
        private ICIdConnection? _cIdConnection;

        public GeoIpCountryRequestPromise(IFactory<ICIdConnection> cidConnectionFactory,
            IHubConnectPromiseFactory hubConnectPromiseFactory,
            IConnectionAllowanceService connectionAllowanceService,
            IMainThreadDispatcher mainThreadDispatcher,
            IPublicCancellationToken publicCancellationToken)
            : base(publicCancellationToken)
        {
            ThreadAssert.IsMain();

            _cidConnectionFactory = cidConnectionFactory;
            _hubConnectPromiseFactory = hubConnectPromiseFactory;
            _connectionAllowanceService = connectionAllowanceService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _publicCancellationToken = publicCancellationToken;

            // A token that is already cancelled skips both the subscription and the send.
            if (!IsCancelled)
            {
                _connectionAllowanceService.AllowanceChanged += SendRequestIfPossible;

                SendRequestIfPossible();
            }
        }

        private void SendRequestIfPossible()
        {
            ThreadAssert.IsMain();

            // While connecting is not allowed, the handler stays subscribed and waits for the next
            // AllowanceChanged.
            if (!_connectionAllowanceService.IsConnectionAllowed)
            {
                return;
            }

            // Unsubscribing before the dispatch means the request is sent at most once, even if
            // the allowance changes again.
            _connectionAllowanceService.AllowanceChanged -= SendRequestIfPossible;

            _mainThreadDispatcher.ExecuteAsync(SendRequest, DispatcherPriority.High, PublicCancellationToken.None);
        }

        private void SendRequest()
        {
            _cIdConnection = _cidConnectionFactory.Create();

            // The first continuation sends the request after a successful connect. The second
            // turns a failed connect into an unsuccessful result with no response. Either outcome
            // completes this promise.
            _hubConnectPromiseFactory.Create(_cIdConnection, _publicCancellationToken)
                .ContinueWith(_ => _cIdConnection.SendRequestAsPromise(new ProtoCHGeoIpCountryReq()),
                    _ => new PromiseResultWithResponse(false, null, null))
                .OnCompleted(RaiseCompleted);
        }

        protected override void Cleanup()
        {
            base.Cleanup();

            // Removing the handler here also covers a promise that never got permission. The
            // connection is disconnected manually, disposed and dropped, and the null checks cover
            // the case where it was never created.
            _connectionAllowanceService.AllowanceChanged -= SendRequestIfPossible;
            _cIdConnection?.Disconnect(DisconnectReason.Manually);
            _cIdConnection?.Dispose();
            _cIdConnection = null;
        }
    }
}
