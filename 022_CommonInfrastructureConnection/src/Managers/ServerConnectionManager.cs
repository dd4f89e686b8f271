/*
 * Fronts the trading server connection for the rest of the application. Requests and callbacks go
 * to a lazily resolved trading connection. Connection state, the current user, authentication and
 * disconnection go to a server connection state machine that the constructor builds and owns. The
 * machine's events are relayed as this class's own events, and on authentication or disconnection
 * the inherited IsReady flag is recomputed from the machine's state before the event is raised.
 * Every request path asserts the main thread, runs the test request validator and then the
 * readiness check before anything is sent.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection.Connection;
using Common.Connection.Promises;
using Common.Connection.Translators;
using Common.Domain.Account;
using Common.Domain.Application;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Connection.Tasks;
using Common.Domain.Promises;
using Common.Domain.User;
using Common.Infrastructure.Connection.Connections;
using Common.Infrastructure.Connection.Managers.ServerStateMachine;
using Common.Infrastructure.Connection.TestInstrumentation;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Connection.Managers
{
    /// <summary>
    /// Registered as a single shared instance under several contracts, so code asking for the
    /// communicator, the credentials provider or the status provider reaches this same object and
    /// its one state machine.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IServerConnectionManager), typeof(ICurrentCredentialsProvider), typeof(IServerCommunicator), typeof(IServerConnectionStatusProvider), typeof(ICurrentFrontendCredentialsProvider))]
    public class ServerConnectionManager : ReadyStatusProviderBase, IServerConnectionManager, IServerCommunicator, ICurrentCredentialsProvider
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ServerConnectionManager");
        private readonly IServerConnectionStateMachine _connectionStateMachine;
        private readonly IServerErrorTranslator _serverErrorTranslator;
        /// <summary>
        /// Resolved on first use, not at construction: the first request, callback registration,
        /// endpoint read or timeout disconnect creates it.
        /// </summary>
        private readonly Lazy<ITradingConnection> _tradingConnection;
        private readonly IRequestAsTaskSender _requestAsTaskSender;

        public ServerConnectionManager(
            Lazy<ITradingConnection> tradingConnection,
            IServerConnectionStateContext serverConnectionStateContext,
            IFactory<IServerConnectionStateContext, IServerConnectionStateMachine> connectionStateMachineFactory,
            IServerErrorTranslator serverErrorTranslator,
            IRequestAsTaskSenderAdapterFactory requestAsTaskSenderAdapterFactory) : base(ThreadKind.Main)
        {
            ThreadAssert.IsMain();
            _serverErrorTranslator = serverErrorTranslator;
            _tradingConnection = tradingConnection;
            // The state machine is built here from the injected context and kept for the manager's
            // whole life. Its four events are wired to the private handlers below and detached
            // again in Dispose.
            _connectionStateMachine = connectionStateMachineFactory.Create(serverConnectionStateContext);
            _connectionStateMachine.Authenticated += OnAuthenticated;
            _connectionStateMachine.Disconnected += OnDisconnected;
            _connectionStateMachine.ConnectFailed += OnConnectFailed;
            _connectionStateMachine.AuthenticationTimeoutNeedReconnection += OnAuthenticationTimeoutNeedReconnection;

            // The task sender adapter is given this instance as its promise sender, so
            // SendRequestAsTask hands requests to code built over this object rather than straight
            // to the trading connection.
            _requestAsTaskSender = requestAsTaskSenderAdapterFactory.Create((IRequestAsPromiseSender)this);
        }

        ITraderCredentials ICurrentCredentialsProvider.CurrentUser => CurrentUser;

        public IServerRequest SendRequest(object request)
        {
            ThreadAssert.IsMain();
            TestToolsRequestValidator.VerifyCServerRequest(request);
            // AssertIsReady does not throw by itself. It returns when IsReady is true and
            // otherwise passes a message to DevFailStaticService.FailIfNeeded, so the send below
            // still runs whenever that call returns.
            this.AssertIsReady(request);
            return _tradingConnection.Value.SendRequest(request);
        }

        public void SendRequestWithoutSubscription(object request)
        {
            ThreadAssert.IsMain();
            TestToolsRequestValidator.VerifyCServerRequest(request);
            this.AssertIsReady(request);
            _tradingConnection.Value.SendRequestWithoutSubscription(request);
        }

        public IDisposable RegisterCallback<TEvent>(Action<TEvent, string> callback)
        {
            ThreadAssert.IsMain();
            _tradingConnection.Value.RegisterCallback(callback);
            // The returned disposable unregisters the same delegate. A caller can keep only the
            // IDisposable and dispose it to stop receiving that event type.
            return new RelayDisposable(() => UnregisterCallback(callback));
        }

        public void UnregisterCallback<TResponse>(Action<TResponse, string> callback)
        {
            ThreadAssert.IsMain();
            _tradingConnection.Value.UnregisterCallback(callback);
        }
        public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = null)
        {
            ThreadAssert.IsMain();
            TestToolsRequestValidator.VerifyCServerRequest(request);
            this.AssertIsReady(request);

            // The request goes out immediately through SendRequest. The promise only wraps the
            // resulting server request, together with the error translator, a factory for
            // ServerConnectionError values and the optional cancellation token.
            IServerRequest serverRequest = SendRequest(request);
            return new SendRequestPromise(serverRequest,
                _serverErrorTranslator,
                () => new ServerConnectionError(),
                cancellationToken);
        }

        public Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, CancellationToken cancellationToken) where TResponse : class
        {
            ThreadAssert.IsMain();
            TestToolsRequestValidator.VerifyCServerRequest(request);
            this.AssertIsReady(request);

            return _requestAsTaskSender.SendRequestAsTask<TResponse>(request, cancellationToken);
        }

        public Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, IPublicCancellationToken cancellationToken) where TResponse : class
        {
            // Unwraps the public token to its System.Threading token and reuses the overload
            // above, so the same thread, validation and readiness checks apply.
            return SendRequestAsTask<TResponse>(request, cancellationToken.SystemThreadingToken);
        }

        public event Action<AuthenticatedArgs> Authenticated;
        public event Action<ConnectionFailedResult> AuthenticateFailed;
        public event Action<DisconnectReason> Disconnected;
        public event Action AuthenticationTimeoutNeedReconnection;

        public ConnectionState State
        {
            get
            {
                ThreadAssert.IsMain();
                return _connectionStateMachine.ConnectionState;
            }
        }

        public ConnectionEndPoint EndPoint
        {
            get
            {
                ThreadAssert.IsMain();
                return _tradingConnection.Value.EndPoint;
            }
        }

        public ITraderCredentials CurrentUser
        {
            get
            {
                ThreadAssert.IsMain();
                return _connectionStateMachine.CurrentUser;
            }
        }

        public void Disconnect(DisconnectReason reason)
        {
            ThreadAssert.IsMain();
            _connectionStateMachine.Disconnect(reason);
        }

        public void Authenticate(ITraderCredentials user)
        {
            ThreadAssert.IsMain();
            _connectionStateMachine.Authenticate(user);
        }

        public event Action CurrentCredentialsChanged
        {
            // Subscriptions are forwarded straight to the state machine's CurrentUserChanged
            // event, so the handlers are held by the machine and this class keeps no backing
            // delegate.
            add { _connectionStateMachine.CurrentUserChanged += value; }
            remove { _connectionStateMachine.CurrentUserChanged -= value; }
        }

        private void OnAuthenticationTimeoutNeedReconnection()
        {
            AuthenticationTimeoutNeedReconnection?.Raise();
        }

        private void OnConnectFailed(AuthenticationError error)
        {
            _logger.Info($"OnConnectFailed error: {error}");
            // The machine's AuthenticationError is converted to a ConnectionFailedResult before it
            // is raised as AuthenticateFailed.
            AuthenticateFailed.Raise(error.ToConnectionFailedResult());
        }

        public void DisconnectByTimeout()
        {
            // Goes to the trading connection directly with the Timeout reason, not through the
            // state machine as Disconnect does, and makes no main-thread assertion.
            _tradingConnection.Value.Disconnect(DisconnectReason.Timeout);
        }

        private void OnDisconnected(DisconnectReason disconnectReason)
        {
            _logger.Info($"OnDisconnected disconnectReason: {disconnectReason}");
            // Readiness is recomputed before Disconnected is raised, so handlers that read IsReady
            // already see the post-disconnect value.
            IsReady = CalculateIsReady();
            Disconnected.Raise(disconnectReason);
        }
        
        private void OnAuthenticated()
        {
            _logger.Info("ServerConnectionManager.OnAuthenticated");
            // The arguments capture CurrentUser at the moment the machine reports authentication.
            var e = new AuthenticatedArgs(CurrentUser);
            IsReady = CalculateIsReady();
            Authenticated.Raise(e);
        }

        private bool CalculateIsReady()
        {
            // Only the Authenticated state counts as ready; any other ConnectionState value yields
            // false.
            return State == ConnectionState.Authenticated;
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();
            // The machine is disposed first and its four handlers are detached afterwards. Callers
            // must be on the main thread.
            _connectionStateMachine.Dispose();
            _connectionStateMachine.Authenticated -= OnAuthenticated;
            _connectionStateMachine.Disconnected -= OnDisconnected;
            _connectionStateMachine.ConnectFailed -= OnConnectFailed;
            _connectionStateMachine.AuthenticationTimeoutNeedReconnection -= OnAuthenticationTimeoutNeedReconnection;
        }
    }
}
