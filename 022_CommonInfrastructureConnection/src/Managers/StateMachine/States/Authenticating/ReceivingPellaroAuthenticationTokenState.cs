/*
 * Obtains an auth token for the trader login as one step of a chain that shares a promise. On
 * entry it looks up the linked account for the login and, if there is none, records
 * AccountNotFound. Otherwise it requests a token with a cancellable source. A received token is
 * stored by login, and the chain moves on with the same promise. A failure records a mapped result
 * and then either disconnects the CId connection or moves to the disconnected fork state.
 */
namespace Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating
{
	using System.Linq;
	using System.Threading;
	using Common.Domain.Account;
	using Common.Domain.CId;
	using Common.Domain.CId.Authentication;
	using Common.Domain.CId.Handling;
	using Common.Domain.Connection;
	using Common.Domain.Promises;
	using Common.Domain.Repositories.Account;
	using Core.Framework.Extension.Application.Domain;
	using Core.Framework.Extension.Application.Instrumentation.Log;

	public class ReceivingPellaroAuthenticationTokenState : AuthenticatingThroughPellaroStateBase
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ReceivingPellaroAuthenticationTokenState));

		/// <summary>
		/// Created in the constructor and disposed in Exit, so one instance supports a single Enter
		/// and Exit cycle.
		/// </summary>
		private readonly CancellationTokenSource _cancellationTokenSource;
		private readonly ICIdAuthTokenStorage _cIdAuthTokenStorage;
		private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
		private readonly IHubAuthTokenService _hubAuthTokenService;

		private AuthenticationActionResult? _authenticationActionResult;
		private bool _tokenReceived;
		private readonly AuthenticationActionResult? _failedWithUnknownErrorResult = new AuthenticationActionResult(ConnectionFailedResult.Unknown);

		public ReceivingPellaroAuthenticationTokenState(
			ITraderCredentials credentials,
			Promise<AuthenticationActionResult> promise,
			ICloudCredentialsRepository cloudCredentialsRepository,
			IHubAuthTokenService hubAuthTokenService,
			ICIdAuthTokenStorage cIdAuthTokenStorage,
			ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
			ICancellationTokenSourceFactory cancellationTokenSourceFactory)
			: base(nameof(ReceivingPellaroAuthenticationTokenState), cloudCredentialsRepository, credentials, promise)
		{
			_hubAuthTokenService = hubAuthTokenService;
			_cIdAuthTokenStorage = cIdAuthTokenStorage;
			_loginableLinkedAccountRepository = loginableLinkedAccountRepository;
			_cancellationTokenSource = cancellationTokenSourceFactory.Create();
		}

		public override void Enter()
		{
			base.Enter();

			var pellaroTraderAccount = _loginableLinkedAccountRepository.Accounts
				.FirstOrDefault(account => account.TraderLogin == Credentials.Login);
			if (pellaroTraderAccount == null)
			{
				_logger.Warn("hub trader account not found");
				OnTraderAccountNotFound();
				return;
			}

			var authRequestPromise = _hubAuthTokenService
				.RequestAuthToken(pellaroTraderAccount.PellaroTraderAccountId, _cancellationTokenSource.Token)
				.OnFailure(OnFailedToReceiveToken)
				.OnSuccess(OnReceivedToken);
		}

		private void OnReceivedToken(CIdAuthTokenResult result)
		{
			// The token is stored under the login before the move. _tokenReceived then tells Exit
			// that completing the promise is left to the next state.
			_cIdAuthTokenStorage.SetAuthToken(Credentials.Login, result.AuthToken);
			_tokenReceived = true;
			Logger.Info("Auth token received");
			Transition.MoveToAuthenticatingToServerWithCIdTokenState(Credentials, Promise);
		}

		private void OnFailedToReceiveToken(CIdAuthTokenResult result)
		{
			Logger.Info("Cannot receive authtoken because of " + result.Error);
			// The result is recorded first so the promise completes with it whenever this state is
			// exited. Only the network and certificate errors take down the CId connection; for
			// example, SslHandshakeFailed disconnects with CertFailure. Every other error goes to
			// the fork state.
			_authenticationActionResult = GetAuthenticationResultFromHubError(result.Error);
			switch (result.Error)
			{
				case CIdAuthTokenRequestError.NoInternetConnection:
					DisconnectFromCId(DisconnectReason.NoInternetConnection);
					break;
				case CIdAuthTokenRequestError.SslHandshakeFailed:
					DisconnectFromCId(DisconnectReason.CertFailure);
					break;
				default:
					MoveToDisconnectedFromServerForkState();
					break;
			}
		}

		private void MoveToDisconnectedFromServerForkState()
		{
			Transition.MoveToDisconnectedFromServerForkState();
		}

		private void OnTraderAccountNotFound()
		{
			_authenticationActionResult = AuthenticationActionResult.AccountNotFound;
			MoveToDisconnectedFromServerForkState();
		}

		public override void Exit()
		{
			_cancellationTokenSource.Cancel();
			_cancellationTokenSource.Dispose();
			// Completes the promise with the recorded failure. If none was recorded, for example
			// when DisconnectFromServer moves away before any reply, it uses Unknown.
			if (_tokenReceived == false)
			{
				Promise.RaiseCompleted(_authenticationActionResult ?? AuthenticationActionResult.Unknown);
			}
			base.Exit();
		}

		protected override void OnCIdConnectionNotReady()
		{
			base.OnCIdConnectionNotReady();
			Transition.MoveToAllConnectionsDisconnectedState();
		}

		private void DisconnectFromCId(DisconnectReason disconnectReason)
		{
			Context.CIdMainConnectionManager.Disconnect(disconnectReason);
		}

		public override void DisconnectFromServer(DisconnectReason reason)
		{
			Transition.MoveToWaitForCloudAccountsState();
			base.DisconnectFromServer(reason);
		}

		private AuthenticationActionResult GetAuthenticationResultFromHubError(CIdAuthTokenRequestError error)
		{
			// AuthenticationFailure and TraderAccountNotFound map to their own results. Every
			// other error, including the network ones, yields the stored result built from
			// ConnectionFailedResult.Unknown.
			switch (error)
			{
				case CIdAuthTokenRequestError.AuthenticationFailure:
					return AuthenticationActionResult.AuthenticationFailed;
				case CIdAuthTokenRequestError.TraderAccountNotFound:
					return AuthenticationActionResult.AccountNotFound;
				default:
					return _failedWithUnknownErrorResult;
			}
		}
	}
}
