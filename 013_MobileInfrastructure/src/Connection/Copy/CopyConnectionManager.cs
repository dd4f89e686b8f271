/*
 * Owns the copy connection and its login state machine. Logins and manual disconnects go to the
 * state machine, and requests go either straight to the connection or through a task adapter built
 * over it. Each state change sets IsReady to whether the machine is Authenticated. Disconnects
 * from the connection are passed to the state machine, and they raise ConnectionLost only when an
 * authenticated session drops without being asked to. Disposing detaches both handlers before it
 * closes the connection.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Connection.Copy;
using Mobile.Domain.Copy;
using Mobile.Infrastructure.Connection.Copy.States;

namespace Mobile.Infrastructure.Connection.Copy
{
    /// <summary>
    /// The copy counterpart of CIdMainConnectionManager: logs in to the copy connection with the
    /// CId tokens through its state machine and sends the copy requests. Ready only while
    /// authenticated.
    /// </summary>
    [Export(InstanceKind.Single, "Copy", typeof(ICopyConnectionManager), typeof(ICopyCommunicator))]
    public class CopyConnectionManager : ReadyStatusProviderBase, ICopyConnectionManager, ICopyCommunicator, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CopyConnectionManager));

        private readonly ICopyConnection _connection;
        private readonly ICopyStateMachine _stateMachine;
        private readonly IRequestAsTaskSender _requestAsTaskSender;

        public CopyConnectionManager(ICopyConnection connection, ICopyStateMachine stateMachine,
                                     IRequestAsTaskSenderAdapterFactory requestAsTaskSenderAdapterFactory)
        {
            _connection = connection;
            _stateMachine = stateMachine;
            // The task sender wraps this same connection, so SendRequestAsTask and SendRequest
            // both send over one connection.
            _requestAsTaskSender = requestAsTaskSenderAdapterFactory.Create(_connection);

            // Subscribing in the constructor means disconnects and state changes are tracked from
            // creation until Dispose, with no start call needed.
            _connection.Disconnected += OnConnectionDisconnected;
            _stateMachine.StateChanged += OnStateChanged;
        }

        public event Action ConnectionLost;

        public CIdMainConnectionState ConnectionState => _stateMachine.ConnectionState;

        public IPromise<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken)
        {
            ThreadAssert.IsMain();
            // Only whether the token is empty is logged, never the token itself.
            _logger.Info($"Trying to login with token = {(string.IsNullOrEmpty(authToken) ? "null" : "value")}");
            return _stateMachine.LoginWithToken(authToken, reconnectToken);
        }

        public void Disconnect()
        {
            ThreadAssert.IsMain();
            // A manual disconnect goes to the state machine directly instead of through
            // OnConnectionDisconnected, so it never raises ConnectionLost.
            _stateMachine.OnDisconnected(DisconnectReason.Manually);
        }

        public IServerRequest SendRequest(object request)
        {
            ThreadAssert.IsMain();
            return _connection.SendRequest(request);
        }

        /// <summary>
        /// Unlike login, disconnect and SendRequest, callback registration makes no main-thread
        /// assertion.
        /// </summary>
        public IDisposable RegisterCallback<TEvent>(Action<TEvent, string> handler)
        {
            return _connection.RegisterCallback(handler);
        }

        public void UnregisterCallback<TEvent>(Action<TEvent, string> handler)
        {
            _connection.UnregisterCallback(handler);
        }

        public Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, IPublicCancellationToken cancellationToken)
            where TResponse : class
        {
            return _requestAsTaskSender.SendRequestAsTask<TResponse>(request, cancellationToken);
        }

        public Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, CancellationToken cancellationToken)
            where TResponse : class
        {
            return _requestAsTaskSender.SendRequestAsTask<TResponse>(request, cancellationToken);
        }

        private void OnStateChanged()
        {
            _logger.Info($"State is set to {ConnectionState}");
            // Every other state sets IsReady to false, including the Authenticating state that is
            // reported while connecting.
            IsReady = ConnectionState == CIdMainConnectionState.Authenticated;
        }

        /// <summary>
        /// Only a drop of an authenticated connection that nobody asked for is a lost connection;
        /// failed logins reach their caller through the login promise instead.
        /// </summary>
        private void OnConnectionDisconnected(DisconnectReason disconnectReason)
        {
            // This is read before the state machine is told, because that call can move the
            // machine to another state, after which ConnectionState would no longer read
            // Authenticated. For example, an Authenticated session dropped by the server raises
            // ConnectionLost. The same drop during Authenticating, or one with the Manually
            // reason, raises nothing.
            var wasAuthenticated = ConnectionState == CIdMainConnectionState.Authenticated;
            _stateMachine.OnDisconnected(disconnectReason);
            if (wasAuthenticated && disconnectReason != DisconnectReason.Manually)
            {
                ConnectionLost.Raise();
            }
        }

        public void Dispose()
        {
            // Handlers are removed before the manual disconnect, so that disconnect reaches
            // neither the state machine nor ConnectionLost through this class.
            _connection.Disconnected -= OnConnectionDisconnected;
            _stateMachine.StateChanged -= OnStateChanged;
            _connection.Disconnect(DisconnectReason.Manually);
        }
    }
}
