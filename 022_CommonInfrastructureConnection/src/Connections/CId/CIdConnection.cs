/*
 * Connects to CId through a list of endpoints, trying them one by one until a proxy passes a
 * diagnostic check. Connect builds the list, either ranked proxies from the repository or one
 * custom address, and keeps an enumerator over it. ConnectToNextProxy then hands the next endpoint
 * to the pipeline manager. When the pipeline reports a connection, the heartbeat starts and the
 * diagnostic service checks the proxy. Success marks the connection ready and raises Connected. A
 * failed check, or a pipeline failure before readiness, moves on to the next endpoint. Switching
 * endpoints sets a flag so the disconnect it causes is not reported to subscribers. All public
 * calls are asserted to run on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Connection;
using Common.Connection.Connection;
using Common.Connection.Connection.CId.Translators;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.PipelineFactories;
using Common.Connection.Connection.PipelineManagement;
using Common.Connection.Connection.Services;
using Common.Connection.Promises;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Application.Ready;
using Common.Domain.CId;
using Common.Domain.Connection.Diagnostic;
using Common.Domain.Hub.Configurations;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.Connections.BestProxy;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Connection.Connections.CId
{
    /// <summary>
    /// Registered per dependency, so each consumer gets its own pipeline manager, heartbeat and
    /// endpoint cursor.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ICIdConnection))]
    public class CIdConnection : ReadyStatusProviderBase, ICIdConnection
    {
        /// <summary>
        /// The name from the name provider is used both to create the pipeline manager and to name
        /// the logger. The heartbeat service is built over that same pipeline manager, so it works
        /// on whichever endpoint is currently connected.
        /// </summary>
        public CIdConnection(
            IPipelineManagerFactory<ICIdPipelineFactory, IPipelineManager> pipelineManagerFactory,
            IFactory<IPipelineManager, IHeartbeatService> heartbeatServiceFactory, IResponsePublisher responsePublisher,
            ICIdConnectionNameProvider cIdConnectionNameProvider, IHubErrorTranslator errorTranslator,
            IProxyDiagnosticService proxyDiagnosticService, Lazy<IConnectionAllowanceService> connectionAllowanceService,
            ICIdConnectionConfiguration cidConnectionConfiguration, IProxyListRepository hubProxyListRepository,
            IConnectionDiagnosticEvents connectionDiagnosticEvents) : base(ThreadKind.Main)
        {
            ThreadAssert.IsMain();
            _responsePublisher = responsePublisher;
            _errorTranslator = errorTranslator;
            var connectionName = cIdConnectionNameProvider.GetName();
            _pipelineManager = pipelineManagerFactory.Create(connectionName);
            _logger = LoggerFactory.GetLoggerFactory(connectionName).GetLogger<CIdConnection>();
            _proxyDiagnosticService = proxyDiagnosticService;
            _connectionAllowanceService = connectionAllowanceService;
            _cidConnectionConfiguration = cidConnectionConfiguration;
            _hubProxyListRepository = hubProxyListRepository;
            _connectionDiagnosticEvents = connectionDiagnosticEvents;
            // Created up front so that CancelProxyDiagnostic can always cancel it and replace it
            // with a fresh source.
            _proxyDiagnosticTokenSource = new CancellationTokenSource();
            _pipelineManager.Connected += OnConnected;
            _pipelineManager.Disconnected += OnDisconnected;
            _pipelineManager.PipelineFailureMessageReceived += OnPipelineFailureMessageReceived;
            _pipelineManager.PipelineMessageReceived += OnPipelineMessageReceived;

            _heartbeatService = heartbeatServiceFactory.Create(_pipelineManager);
        }

        /// <summary>
        /// Detaches the four pipeline handlers, disposes the endpoint cursor and cancels any
        /// diagnostic that is still pending.
        /// </summary>
        public void Dispose()
        {
            _pipelineManager.Connected -= OnConnected;
            _pipelineManager.Disconnected -= OnDisconnected;
            _pipelineManager.PipelineFailureMessageReceived -= OnPipelineFailureMessageReceived;
            _pipelineManager.PipelineMessageReceived -= OnPipelineMessageReceived;
            _endPointsEnumerator?.Dispose();
            _proxyDiagnosticTokenSource?.CancelAndDispose();
        }

        public void Connect(IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();
            // Cancels a diagnostic left over from an earlier attempt before the new round of
            // endpoints begins.
            CancelProxyDiagnostic();
            _connectionDiagnosticEvents.Raise(DiagnosticEvent.BeginConnectingToCIdProxy);

            // With UseProxyList set, the endpoints are a lazy Select over the best-proxy sequence,
            // so proxies are mapped only as the enumerator reaches them. Otherwise there is a
            // single custom endpoint whose address serves as both host name and IP.
            var endPoints = _cidConnectionConfiguration.UseProxyList
                ? _hubProxyListRepository.CreateBestProxySequence().Select(CreateConnectionEndPoint)
                : new ConnectionEndPoint(_cidConnectionConfiguration.CustomCIdSettings.ProxyAddress,
                        _cidConnectionConfiguration.CustomCIdSettings.ProxyAddress,
                        _cidConnectionConfiguration.CustomCIdSettings.ProxyPort)
                    .AsArray();
            // This enumerator is the only cursor into the list; each ConnectToNextProxy call
            // advances it by one.
            _endPointsEnumerator = endPoints.GetEnumerator();
            ConnectToNextProxy();
        }

        public void Disconnect(DisconnectReason disconnectReason = DisconnectReason.Manually)
        {
            ThreadAssert.IsMain();
            _logger.Info($"Disconnect from CId with reason {disconnectReason}, IsReady = {IsReady}");
            // Before the proxy check has confirmed the connection, this call does nothing, even
            // while an attempt is in progress.
            if (!IsReady)
                return;
            _pipelineManager.Disconnect(disconnectReason);
        }

        public IServerRequest SendRequest(object request)
        {
            ThreadAssert.IsMain();
            return _pipelineManager.SendRequest(request);
        }

        public IDisposable RegisterCallback<TResponse>(Action<TResponse, string> callback)
        {
            ThreadAssert.IsMain();
            _responsePublisher.RegisterCallback(callback);
            // The returned disposable unregisters this exact callback instance.
            return new RelayDisposable(() => UnregisterCallback(callback));
        }

        public void UnregisterCallback<TResponse>(Action<TResponse, string> callback)
        {
            ThreadAssert.IsMain();
            _responsePublisher.UnregisterCallback(callback);
        }

        public event Action Connected;
        public event Action<DisconnectReason> Disconnected;

        public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request,
            CancellationToken? cancellationToken = null)
        {
            ThreadAssert.IsMain();
            // Wraps the request handle in a promise that uses the hub error translator, a factory
            // for HubConnectionError and the optional token.
            return new SendRequestPromise(SendRequest(request), _errorTranslator, () => new HubConnectionError(),
                cancellationToken);
        }
        
        private ConnectionEndPoint CreateConnectionEndPoint(ProxyInfo proxyInfo)
        {
            // Host and IP come from the proxy entry, but the port always comes from the standard
            // hub configuration.
            return new ConnectionEndPoint(proxyInfo.HostName, proxyInfo.IPAddress,
                _cidConnectionConfiguration.StandardHubConfiguration.HubWebSocketPort);
        }

        private void OnPipelineMessageReceived(ReceivedResponseOrEventPipelineMessage obj)
        {
            _responsePublisher.PublishResponse(obj.ResponseOrEvent, obj.CmdId);
        }

        private void OnPipelineFailureMessageReceived(PipelineFailureMessage obj)
        {
            CancelProxyDiagnostic();
            // A failure during the search only means this endpoint is bad, so the next one is
            // tried. After readiness, the connection is torn down instead.
            if (!IsReady)
            {
                ConnectToNextProxy();
                return;
            }
            
            _pipelineManager.Disconnect();
        }

        /// <summary>
        /// Clears readiness and stops the heartbeat on every disconnect. The flag is reset on every
        /// call, so at most one disconnect is swallowed per endpoint switch.
        /// </summary>
        private void OnDisconnected(DisconnectReason disconnectReason)
        {
            CancelProxyDiagnostic();
            _connectionDiagnosticEvents.Raise(DiagnosticEvent.CIdConnectionDisconnected);
            IsReady = false;
            _heartbeatService.Stop();
            if (!_disconnectSilently)
                Disconnected?.Raise(disconnectReason);
            _disconnectSilently = false;
        }

        private void CancelProxyDiagnostic()
        {
            // A cancelled source cannot be reused, so a new one is created; the next diagnostic
            // started in OnConnected takes its token.
            _proxyDiagnosticTokenSource.CancelAndDispose();
            _proxyDiagnosticTokenSource = new CancellationTokenSource();
        }

        private void OnConnected(ConnectionEndPoint connectionEndPoint)
        {
            _logger.Info("Connected, start to check proxy connectivity to CId");
            // The heartbeat starts as soon as the pipeline connects, before the proxy has been
            // confirmed.
            _heartbeatService.Start();
            _proxyDiagnosticService.CheckProxyStatusAsync(this, _proxyDiagnosticTokenSource.Token)
                .OnCompleted(p => _connectionDiagnosticEvents.Raise(DiagnosticEvent.EndConnectingToCIdProxy))
                .OnSuccess(OnProxyStatusConfirmed)
                .OnFailure(OnProxyStatusFailed);
        }

        private void OnProxyStatusFailed(PromiseResult obj)
        {
            _logger.Info("Failed to confirm proxy to CId connectivity");
            ConnectToNextProxy();
        }

        private void OnProxyStatusConfirmed(PromiseResult obj)
        {
            _logger.Info("Proxy connectivity is fine, marking connection as Ready");
            // This is the only place that sets IsReady to true, so readiness always means a proxy
            // passed the diagnostic.
            IsReady = true;
            Connected.Raise();
        }

        private void ConnectToNextProxy()
        {
            // The allowance is checked first; when connecting is not allowed, the enumerator is
            // not advanced.
            if (_connectionAllowanceService.Value.IsConnectionAllowed && _endPointsEnumerator.MoveNext())
            {
                // Set before Disconnect so that tearing down the previous endpoint does not raise
                // Disconnected to subscribers.
                _disconnectSilently = true;
                _pipelineManager.Disconnect();
                _logger.Info($@"{nameof(ConnectToNextProxy)}. Connecting to {_endPointsEnumerator.Current}");
                _pipelineManager.Connect(new ConnectToEndPointMessage(_endPointsEnumerator.Current));
            }
            else
            {
                _logger.Info(
                    $"{nameof(ConnectToNextProxy)}. Connection is not allowed. " +
                    $"IsConnectionAllowed: {_connectionAllowanceService.Value.IsConnectionAllowed}, End points exhausted: {!_endPointsEnumerator.MoveNext()}");
                _connectionDiagnosticEvents.Raise(DiagnosticEvent.EndConnectingToCIdProxy);
                // No silence flag is set here, so if the pipeline reports this disconnect,
                // OnDisconnected raises Disconnected.
                _pipelineManager.Disconnect();
            }
        }

        private readonly ICIdConnectionConfiguration _cidConnectionConfiguration;
        private readonly Lazy<IConnectionAllowanceService> _connectionAllowanceService;
        private readonly IConnectionDiagnosticEvents _connectionDiagnosticEvents;
        private readonly IHubErrorTranslator _errorTranslator;
        private readonly IHeartbeatService _heartbeatService;
        private readonly IProxyListRepository _hubProxyListRepository;
        private readonly ILogger _logger;
        private readonly IPipelineManager _pipelineManager;
        private readonly IProxyDiagnosticService _proxyDiagnosticService;
        private readonly IResponsePublisher _responsePublisher;
        /// <summary>
        /// Replaced on each Connect; it stays null until the first Connect.
        /// </summary>
        private IEnumerator<ConnectionEndPoint> _endPointsEnumerator;
        private CancellationTokenSource _proxyDiagnosticTokenSource;

        /// <summary>
        /// True only between an endpoint switch and the next OnDisconnected.
        /// </summary>
        private bool _disconnectSilently;
    }
}
