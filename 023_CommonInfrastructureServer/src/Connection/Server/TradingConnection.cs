/*
 * Drives one trading server connection through a pipeline manager. Authenticate stores the
 * credentials and product id, points the proxy provider at the account environment, and connects
 * to the next endpoint. Each connect sends an auth request, using a stored token if there is one
 * and otherwise a password hash. Success clears that token, raises Authenticated and starts the
 * heartbeat. Failures, CANT_ROUTE_REQUEST and dropped connections move on to the next endpoint.
 * When none is left, AuthenticateFailed is raised and the connection closes. Other server messages
 * go to registered callbacks.
 */
using System;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Common.Connection.Connection;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.PipelineManagement;
using Common.Connection.Connection.Services;
using Common.Connection.Exceptions;
using Common.Connection.Extensions;
using Common.Domain.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Infrastructure.Connection.Connections;
using Common.Infrastructure.Connection.Connections.Server;
using Common.Infrastructure.Connection.PipelineFactories;
using Common.Infrastructure.Server.Services;
using Common.Domain.Parameters;
using IResponsePublisher = Common.Connection.Connection.IResponsePublisher;

namespace Common.Infrastructure.Server.Connection.Server
{
	[Export(InstanceKind.Single, typeof(ITradingConnection))]
	public sealed class TradingConnection : ITradingConnection, IDisposable
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("TradingConnection");

		private readonly IApplicationTypeStringProvider _applicationTypeStringProvider;
		private readonly ICIdAuthTokenStorage _cIdAuthTokenStorage;
		private readonly IHeartbeatService _heartbeatService;
		private readonly IPipelineManager _pipelineManager;
		private readonly IResponsePublisher _responsePublisher;
		private readonly IServerParametersService _serverParametersService;
		/// <summary>
		/// Lazy, so the proxy provider is resolved on first use, normally in Authenticate.
		/// </summary>
		private readonly Lazy<ITradingConnectionProxyProvider> _tradingConnectionProxyProvider;

		private ITraderCredentials _credentials;
		private string _productId;
		/// <summary>
		/// True only while DisconnectSilently runs, hiding the Disconnected event raised during an
		/// endpoint switch.
		/// </summary>
		private bool _silentDisconnect;

		public TradingConnection(IResponsePublisher responsePublisher, Lazy<ITradingConnectionProxyProvider> tradingConnectionProxyProvider,
			IPipelineManagerFactory<ITradingPipelineFactory, IPipelineManager> pipelineManagerFactory, ICIdAuthTokenStorage cIdAuthTokenStorage,
			IFactory<IPipelineManager, IHeartbeatService> heartbeatServiceFactory, IServerParametersService serverParametersService,
			IApplicationTypeStringProvider applicationTypeStringProvider)
		{
			_responsePublisher = responsePublisher;
			_tradingConnectionProxyProvider = tradingConnectionProxyProvider;
			_cIdAuthTokenStorage = cIdAuthTokenStorage;
			_serverParametersService = serverParametersService;
			_applicationTypeStringProvider = applicationTypeStringProvider;
			_pipelineManager = pipelineManagerFactory.Create("TradingConnection");
			// The heartbeat is bound to this connection's own pipeline manager; it runs only
			// between authentication and Disconnect.
			_heartbeatService = heartbeatServiceFactory.Create(_pipelineManager);

			_pipelineManager.Connected += OnPipelineManagerConnected;
			_pipelineManager.Disconnected += OnPipelineManagerDisconnected;
			_pipelineManager.Authenticated += OnPipelineManagerAuthenticated;
			_pipelineManager.PipelineMessageReceived += OnPipelineMessage;
			_pipelineManager.PipelineFailureMessageReceived += OnPipelineFailureMessage;
		}

		public ConnectionEndPoint EndPoint { get; private set; }
		public event Action Authenticated;
		public event Action<DisconnectReason> Disconnected;
		public event Action<AuthenticationError> AuthenticateFailed;

		public IServerRequest SendRequest(object request)
		{
			return _pipelineManager.SendRequest(request);
		}

		public void SendRequestWithoutSubscription(object request)
		{
			_pipelineManager.SendMessage(new SendRequestMessage(request));
		}

		public IDisposable RegisterCallback<TResponse>(Action<TResponse, string> callback)
		{
			_responsePublisher.RegisterCallback(callback);
			// Disposing the returned handle unregisters the same callback from the response
			// publisher.
			return new RelayDisposable(() => UnregisterCallback(callback));
		}

		public void UnregisterCallback<TResponse>(Action<TResponse, string> callback)
		{
			_responsePublisher.UnregisterCallback(callback);
		}

		public void Disconnect(DisconnectReason disconnectReason)
		{
			// The heartbeat is stopped first, so no heartbeat is sent on a pipeline that is going
			// down.
			_heartbeatService.Stop();
			_pipelineManager.Disconnect(disconnectReason);
		}

		public void Authenticate(ITraderCredentials userCredentials, string productId, IPublicCancellationToken cancellationToken)
		{
			_logger.Info($"Authenticate login: {userCredentials.Login}, productId: {productId}");

			// A different user clears the previous login's stored token, and the same user keeps
			// it. Paths that read _credentials.Login assume this method has run at least once.
			if (_credentials != null && !_credentials.Matches(userCredentials))
			{
				_cIdAuthTokenStorage.ClearAuthToken(_credentials.Login);
			}

			_credentials = userCredentials;
			_productId = productId;

			// Updated before ConnectToNextPoint so the endpoint comes from the right environment.
			_tradingConnectionProxyProvider.Value.Update(userCredentials.AccountEnvironment);

			ConnectToNextPoint();
		}

		private void DisconnectSilently(DisconnectReason disconnectReason)
		{
			_silentDisconnect = true;
			Disconnect(disconnectReason);
			// A Disconnected notification delivered during the call is swallowed; one delivered
			// after it returns would still be raised.
			_silentDisconnect = false;
		}

		private void RaiseAuthenticateFailed(AuthenticationError authenticationError)
		{
			AuthenticateFailed.Raise(authenticationError);
		}

		private void OnPipelineManagerDisconnected(DisconnectReason disconnectReason)
		{
			if (!_silentDisconnect)
			{
				Disconnected.Raise(disconnectReason);
			}
		}

		private void OnPipelineManagerAuthenticated()
		{
			// The stored token is cleared once the server accepts the login. A later auth request
			// uses the password unless a token has been stored again.
			_cIdAuthTokenStorage.ClearAuthToken(_credentials.Login);
			RaiseAuthenticated();
			_heartbeatService.Start();
		}

		private void RaiseAuthenticated()
		{
			Authenticated.Raise();
		}

		private void HandlePipelineFailureMessageByDefault()
		{
			_logger.Info($"HandlePipelineFailureMessageByDefault State: {_pipelineManager.State}");

			_cIdAuthTokenStorage.ClearAuthToken(_credentials.Login);

			// AuthenticateFailed is raised only when not connected, but the connection is always
			// closed.
			if (_pipelineManager.State != ConnectionState.Connected)
			{
				RaiseAuthenticateFailed(AuthenticationError.Disconnected);
			}

			Disconnect(DisconnectReason.ConnectionError);
		}

		private void OnPipelineFailureMessage(PipelineFailureMessage message)
		{
			if (message.Exception != null)
			{
				_logger.InfoException(message.Exception, "Pipeline failed: " + message.Exception.Message);
			}
			else
			{
				_logger.Info("Pipeline failed");
			}
			
			// A server drop while not connected rotates. Any other non-proxy failure while fully
			// disconnected also rotates. Proxy failures and failures in other states take the
			// default path. Example: a proxy failure while disconnected still goes to the default
			// handler.
			if (message.Exception is ServerDroppedConnectionException && _pipelineManager.State != ConnectionState.Connected)
			{
				ConnectToNextPoint();
			}
			else if (!(message.Exception is ProxyConnectionFailedExceptionBase) && _pipelineManager.State == ConnectionState.Disconnected)
			{
				ConnectToNextPoint();
			}
			else
			{
				HandlePipelineFailureMessageByDefault();
			}
		}

		private void OnPipelineMessage(ReceivedResponseOrEventPipelineMessage message)
		{
			if (message.ResponseOrEvent is ProtoErrorRes errorResponse)
			{
				// Error responses are never published to callbacks, and only CANT_ROUTE_REQUEST
				// triggers any action.
				HandleErrorResponse(errorResponse);
				return;
			}

			if (CannotAuthenticate(message))
			{
				// An invalid token or a redirect resets the proxy provider. The message is still
				// handled and published below.
				_tradingConnectionProxyProvider.Value.Reset();
			}

			HandlePipelineMessageByDefault(message);
		}

		private void HandlePipelineMessageByDefault(ReceivedResponseOrEventPipelineMessage message)
		{
			if (message.ResponseOrEvent is IProtoTraderAuthErrorResponse authErrorResponse)
			{
				// Auth errors both raise AuthenticateFailed and reach registered callbacks.
				RaiseAuthenticateFailed(authErrorResponse.ToAuthenticationResult());
			}

			var payloadObject = message.ResponseOrEvent;
			if (payloadObject != null)
			{
				_responsePublisher.PublishResponse(payloadObject, message.CmdId);
			}
		}

		private static bool CannotAuthenticate(ReceivedResponseOrEventPipelineMessage message)
		{
			if (!(message.ResponseOrEvent is IProtoTraderAuthErrorResponse protoTraderAuthErrorResponse))
			{
				return false;
			}

			ProtoResultCode errorCode = protoTraderAuthErrorResponse.ErrorCode;
			return errorCode == ProtoResultCode.CH_ACCESS_TOKEN_INVALID || errorCode == ProtoResultCode.CH_REDIRECT;
		}

		private void HandleErrorResponse(IErrorResponse errorResponse)
		{
			// Case-insensitive under the current culture, so "cant_route_request" also moves to
			// the next endpoint. Other codes are dropped.
			if (string.Equals(errorResponse.ErrorCode, "CANT_ROUTE_REQUEST", StringComparison.CurrentCultureIgnoreCase))
			{
				ConnectToNextPoint();
			}
		}

		private void OnPipelineManagerConnected(ConnectionEndPoint connectionEndPoint)
		{
			// Refreshed on every connect; it keeps the last endpoint after a disconnect.
			EndPoint = connectionEndPoint;

			object authRequest = CreateAuthRequest();
			_pipelineManager.SendMessage(new SendRequestMessage(authRequest));
		}

		private object CreateAuthRequest()
		{
			string authToken = _cIdAuthTokenStorage.GetAuthToken(_credentials.Login);
			
			// A null or whitespace token falls back to the password request. The token request
			// also carries the plant id, environment and application type.
			if (string.IsNullOrWhiteSpace(authToken))
			{
				_logger.Info("Login with Password");
				return new ProtoTraderAuthReq
				{
					Login = _credentials.Login,
					PasswordHash = _credentials.Password.Md5Hash(),
					ProductId = _productId,
					BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName
				};
				
			}
			
			_logger.Info("Login with PELLARO token");
			return new ProtoTraderAuthTokenReq
			{
				Login = _credentials.Login,
				Token = authToken,
				ProductId = _productId,
				BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
				PlantId = _serverParametersService.PlantId,
				Environment = _credentials.AccountEnvironment,
				ApplicationType = _applicationTypeStringProvider.ApplicationType
			};
		}


		private void ConnectToNextPoint()
		{
			ConnectionEndPoint connectionEndPoint =
				_tradingConnectionProxyProvider.Value.GetNextEndpoint();
                                                
			_logger.Info($"Connect to next point: {connectionEndPoint}");

			// No endpoint left: the token is cleared, and failure and Disconnected are raised
			// because this disconnect is not silent. The provider is reset so the next
			// Authenticate starts from the first endpoint.
			if (connectionEndPoint == null)
			{
				_logger.Info("Authentication failed: there is no next point.");
				_cIdAuthTokenStorage.ClearAuthToken(_credentials.Login);
				
				RaiseAuthenticateFailed(AuthenticationError.Disconnected);
				Disconnect(DisconnectReason.ConnectionError);
				_tradingConnectionProxyProvider.Value.Reset();
				
				return;
			}

			// The current pipeline is torn down without a Disconnected event, so subscribers see
			// one continuous attempt across endpoints.
			DisconnectSilently(DisconnectReason.ConnectionError);
			_pipelineManager.Connect(new ConnectToEndPointMessage(connectionEndPoint));
		}

		public void Dispose()
		{
			// Only the handlers are detached. Neither the heartbeat nor the pipeline is stopped
			// here.
			_pipelineManager.Connected -= OnPipelineManagerConnected;
			_pipelineManager.Disconnected -= OnPipelineManagerDisconnected;
			_pipelineManager.Authenticated -= OnPipelineManagerAuthenticated;
			_pipelineManager.PipelineMessageReceived -= OnPipelineMessage;
			_pipelineManager.PipelineFailureMessageReceived -= OnPipelineFailureMessage;
		}
	}
}
