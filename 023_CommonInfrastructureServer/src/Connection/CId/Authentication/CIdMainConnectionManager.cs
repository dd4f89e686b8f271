/*
 * Keeps one connection to the CId service and tracks whether a user is authenticated over it,
 * publishing that state through Status and IsReady. Every sign-in path (token, credentials,
 * sign-up, external token) first drops a ready connection and sets Authenticating. It then runs a
 * promise from the authentication factory, and the promise's completion funnels into
 * OnAuthenticationPromiseCompleted. That handler either stores tokens, sets LoggedInUser and
 * reports Authenticated, or resets the status, may wipe saved credentials and raises LoginError.
 * Server pushes can also authenticate the user or update the profile, and disconnects clear the
 * user while remembering its id for IsReconnected.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Connection.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.ValueSources;
using Common.Infrastructure.Connection.TestInstrumentation;
using Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Common.Infrastructure.Server.Connection.CId.Preferences.Actions;
using Common.Infrastructure.Server.Connection.CId.Promises;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Authentication
{
	/// <summary>
	/// Exported as a single instance under three interface types, so the manager, status provider
	/// and logged-in user service roles share this one connection and its state.
	/// </summary>
	[Export(InstanceKind.Single, typeof(ICIdMainConnectionManager),
		typeof(ICIdMainConnectionStatusProvider), typeof(ICIdLoggedInUserService))]
	public class CIdMainConnectionManager : ReadyStatusProviderBase, ICIdMainConnectionManager
	{
		#region Fields

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CIdMainConnectionManager));

		/// <summary>
		/// Cancelled in Dispose; its public token is handed to the authentication and session-id
		/// promises created here, so disposing stops those that are still pending.
		/// </summary>
		private readonly IPrivateCancellationToken _cancellationToken;
		private readonly ICIdAuthCredentialsResetChecker _cIdAuthCredentialsResetChecker;
		private readonly ICIdAuthenticationPromisesFactory _cIdAuthenticationPromisesFactory;
		private readonly ICIdAuthEventTranslator _cIdAuthEventTranslator;
		private readonly ICIdLoginPersistenceManager _cIdLoginPersistenceManager;
		private readonly ICIdProfileTranslator _cIdProfileTranslator;
		private readonly ICIdConnection _connection;
		private readonly IFactory<ICIdConnection, ICIdLogoutPromise> _logoutPromiseFactory;
		private readonly IRequestAsTaskSender _requestAsTaskSender;
		/// <summary>
		/// Holds the user id saved at the last disconnect whose reason was not Manually, and null
		/// after a manual disconnect or logout. It is left unchanged when the disconnect happens
		/// while Authenticating, and only IsReconnected reads it.
		/// </summary>
		private long? _lastConnectionUserId;

		/// <summary>
		/// Starts as disconnected with no reason; changes reach OnStateChanged through Invalidated,
		/// which recomputes IsReady.
		/// </summary>
		public IVariableValueSource<IHubConnectionStatus> Status { get; } =
			new VariableValueSource<IHubConnectionStatus>(CIdMainConnectionStatus.DisconnectedWithNoReason);

		#endregion

		#region Construction

		public CIdMainConnectionManager(IFactory<ICIdConnection> cidConnectionFactory,
			ICIdLoginPersistenceManager cIdLoginPersistenceManager,
			ICIdAuthenticationPromisesFactory cIdAuthenticationPromisesFactory,
			ICIdProfileTranslator cIdProfileTranslator,
			ICIdAuthEventTranslator cIdAuthEventTranslator,
			ICIdAuthCredentialsResetChecker cIdAuthCredentialsResetChecker,
			IFactory<ICIdConnection, ICIdLogoutPromise> logoutPromiseFactory,
			IRequestAsTaskSenderAdapterFactory requestAsTaskSenderAdapterFactory,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			// The connection is created here and owned by this manager; Dispose disconnects and
			// disposes it.
			_connection = cidConnectionFactory.Create();
			_cIdLoginPersistenceManager = cIdLoginPersistenceManager;
			_cIdAuthenticationPromisesFactory = cIdAuthenticationPromisesFactory;
			_cIdProfileTranslator = cIdProfileTranslator;
			_cIdAuthEventTranslator = cIdAuthEventTranslator;
			_cIdAuthCredentialsResetChecker = cIdAuthCredentialsResetChecker;
			_logoutPromiseFactory = logoutPromiseFactory;
			// Task-based sends go through an adapter built around the same connection.
			_requestAsTaskSender = requestAsTaskSenderAdapterFactory.Create(_connection);

			// These three server pushes drive authentication by event, profile updates and token
			// rejection; Dispose unregisters exactly these handlers.
			_connection.RegisterCallback<ProtoCHPellaroAuthEvent>(OnAuthEvent);
			_connection.RegisterCallback<ProtoCHPellaroUpdateEvent>(OnPellaroUpdatedEvent);
			_connection.RegisterCallback<ProtoCHPellaroTokenIsNotAuthenticatedEvent>(
				OnPellaRoTokenIsNotAuthenticatedEvent);

			// On every disconnect this handler clears the user unless the state is already
			// Disconnected.
			_connection.Disconnected += OnCIdConnectionDisconnected;
			_cancellationToken = privateCancellationTokenFactory.Create();
			// Hooked up last, so from here on IsReady follows each change of Status.
			Status.Invalidated += OnStateChanged;
		}
		
		/// <summary>
		/// The returned disposable unregisters the same delegate, so a caller can end the
		/// subscription by disposing it.
		/// </summary>
		public IDisposable RegisterCallback<TResponse>(Action<TResponse, string> callback)
		{
			_connection.RegisterCallback(callback);
			return new RelayDisposable(() => UnregisterCallback(callback));
		}

		public void UnregisterCallback<TResponse>(Action<TResponse, string> callback)
		{
			_connection.UnregisterCallback(callback);
		}

		/// <summary>
		/// Checks run in this order: main thread, test validation, readiness, then the send. The
		/// readiness check only reports through DevFailStaticService, and if that call returns, the
		/// request is still sent.
		/// </summary>
		public IServerRequest SendRequest(object request)
		{
			ThreadAssert.IsMain();
			TestToolsRequestValidator.VerifyCidRequest(request);
			this.AssertIsReady(request);
			return _connection.SendRequest(request);
		}

		public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request,
			CancellationToken? cancellationToken = null)
		{
			ThreadAssert.IsMain();
			TestToolsRequestValidator.VerifyCidRequest(request);
			this.AssertIsReady(request);
			return _connection.SendRequestAsPromise(request, cancellationToken);
		}

		/// <summary>
		/// Unwraps the public token to its System.Threading token and reuses the overload above, so
		/// the same checks apply.
		/// </summary>
		public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request,
			IPublicCancellationToken cancellationToken)
		{
			return SendRequestAsPromise(request, cancellationToken.SystemThreadingToken);
		}

		/// <summary>
		/// Unlike the other send methods, this one makes no main-thread assertion and checks
		/// readiness before the test validation.
		/// </summary>
		public Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request,
			IPublicCancellationToken cancellationToken)
			where TResponse : class
		{
			this.AssertIsReady(request);
			TestToolsRequestValidator.VerifyCidRequest(request);
			return _requestAsTaskSender.SendRequestAsTask<TResponse>(request, cancellationToken);
		}

		#endregion

		#region Methods

		/// <summary>
		/// The session id is read by its own promise, which is cancelled when the manager is
		/// disposed.
		/// </summary>
		public IPromise<CIdSessionIdResult> GetSessionIdAsync()
		{
			ThreadAssert.IsMain();
			return new HubGetSessionIdPromise(_connection, _cancellationToken.PublicToken);
		}

		#endregion

		#region Properties

		public bool IsReconnected
		{
			// True only when a user is logged in and its id equals the id saved at the last
			// non-manual disconnect. For example, if user 42 drops for a network reason, 42 is
			// saved and a later login as 42 makes this true. A manual disconnect saves null, so it
			// stays false.
			get { return LoggedInUser != null && _lastConnectionUserId.HasValue && LoggedInUser.UserId == _lastConnectionUserId.Value; }
		}

		#endregion

		#region ICIdMainConnectionManager Members

		public event Action<CIdAuthEventArgs> AuthEventReceived;

		public event Action PellaroIsNotAuthenticatedEventReceived;

		/// <summary>
		/// Set on each successful authentication: true for the sign-in methods called on this
		/// manager, false when authentication comes from a pushed auth event.
		/// </summary>
		public bool IsLoggedInAutomatically { get; private set; }

		public ICIdUserProfile LoggedInUser { get; private set; }

		/// <summary>
		/// Only whether the token is empty is logged, never its value. Auto-login for the next
		/// start comes from the persistence manager's current setting, not from the caller, and no
		/// one-time token is stored.
		/// </summary>
		public IPromise<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken)
		{
			ThreadAssert.IsMain();

			_logger.Info($"Trying to login with token = {(string.IsNullOrEmpty(authToken) ? "null" : "value")}");
			SwitchToAuthenticatingStatus();
			return _cIdAuthenticationPromisesFactory
				.CreateAuthenticateWithTokenPromise(_connection,
					authToken, reconnectToken, _cancellationToken.PublicToken)
				.OnCompleted(result => OnAuthenticationPromiseCompleted(result.Succeed, result.Profile, result.AuthToken,
					result.ReconnectToken, result.Error, null, _cIdLoginPersistenceManager.IsAutoLoginNeededOnStart, CIdLoginMethod.Token, true, false));
		}

		/// <summary>
		/// keepLoggedIn decides whether auto-login is saved for the next start; the result's
		/// one-time auth token is passed on to persistence.
		/// </summary>
		public IPromise<CIdCredentialsAuthenticationResult> SignInWithCredentials(string login, string password,
			bool keepLoggedIn)
		{
			ThreadAssert.IsMain();
			_logger.Info($"Trying to login with password, login = {login}");
			SwitchToAuthenticatingStatus();
			return _cIdAuthenticationPromisesFactory.CreateAuthenticateWithCredentialsPromise(
					_connection, login, password, keepLoggedIn, _cancellationToken.PublicToken)
				.OnCompleted(result => OnAuthenticationPromiseCompleted(result.Succeed, result.Profile, result.AuthToken,
					result.ReconnectToken,
					result.Error, result.OneTimeAuthToken, keepLoggedIn, CIdLoginMethod.Email, true, false));
		}

		/// <summary>
		/// The auth token is taken from the returned profile, or is null when the profile is null;
		/// the last argument, true, marks the user as newly created in the LoggedIn event.
		/// </summary>
		public IPromise<CIdSignUpResult> SignUp(string email, string password, bool reconnectAutomatically)
		{
			ThreadAssert.IsMain();
			SwitchToAuthenticatingStatus();

			return _cIdAuthenticationPromisesFactory.CreateSignUpPromise(_connection, email, password,
					_cancellationToken.PublicToken)
				.OnCompleted(result => OnAuthenticationPromiseCompleted(result.Succeed, result.Profile, result.Profile?.AuthToken,
					result.ReconnectToken, result.Error, null, reconnectAutomatically, CIdLoginMethod.Email, true, true));
		}

		/// <summary>
		/// Successful results also raise AuthEventReceived before the shared completion handler
		/// runs.
		/// </summary>
		public IPromise<CIdExternalTokenAuthenticationResult> SignInWithExternalToken(string externalToken,
			ExternalTokenType externalTokenType, bool keepLoggedIn)
		{
			ThreadAssert.IsMain();
			SwitchToAuthenticatingStatus();

			return _cIdAuthenticationPromisesFactory.CreateAuthenticateWithExternalTokenPromise(
					_connection, externalToken, externalTokenType, keepLoggedIn, _cancellationToken.PublicToken)
				.OnCompleted(result => OnLoginWithExternalTokenCompleted(result, keepLoggedIn, externalTokenType));
		}

		/// <summary>
		/// Subscriptions go straight to the connection, so these handlers see raw connect events,
		/// not authentication state.
		/// </summary>
		public event Action Connected
		{
			add { _connection.Connected += value; }
			remove { _connection.Connected -= value; }
		}

		public event Action<DisconnectReason> Disconnected
		{
			add { _connection.Disconnected += value; }
			remove { _connection.Disconnected -= value; }
		}

		public event Action<CIdLoggedInEventArgs> LoggedIn;

		public event Action ConnectionLost;

		public event Action SignedOut;

		public event Action<Error> LoginError;

		public event Action ProfileUpdated;

		/// <summary>
		/// State is cleared only in OnLogoutCompleted, after the logout promise finishes, whatever
		/// its result.
		/// </summary>
		public IPromise<PromiseResult> LogOut()
		{
			ThreadAssert.IsMain();
			return _logoutPromiseFactory.Create(_connection)
				.OnCompleted(OnLogoutCompleted);
		}

		public void Disconnect(DisconnectReason disconnectReason)
		{
			ThreadAssert.IsMain();
			_connection.Disconnect(disconnectReason);
		}
		
		#endregion

		#region Methods

		/// <summary>
		/// Authenticated is the only state that makes the manager ready, so in every other state
		/// the send methods fail the readiness check.
		/// </summary>
		private void OnStateChanged()
		{
			_logger.Info($"Status is set to {Status.Value.State}");
			IsReady = Status.Value.State == CIdMainConnectionState.Authenticated;
		}

		/// <summary>
		/// The auth event is raised only on success and ahead of the shared handler, so listeners
		/// see it before LoggedIn. No reconnect token exists on this path, so null is stored, and
		/// the login method is mapped from the token type.
		/// </summary>
		private void OnLoginWithExternalTokenCompleted(CIdExternalTokenAuthenticationResult result,
			bool keepLoggedIn,
			ExternalTokenType externalTokenType)
		{
			if (result.Succeed)
			{
				var cidAuthArgs = _cIdAuthEventTranslator.ToDomain(result, externalTokenType);
				AuthEventReceived.Raise(cidAuthArgs);
			}

			OnAuthenticationPromiseCompleted(result.Succeed, result.Profile, result.Profile?.AuthToken, null,
				result.Error, null, keepLoggedIn, ExternalTokenTypeExtensions.ToLoginMethod(externalTokenType), true, result.IsNewlyCreated);
		}

		/// <summary>
		/// While the state is Authenticating, pushed auth events are ignored and
		/// SetupLastConnectionUserId leaves the saved id alone, until the attempt completes.
		/// </summary>
		private void SwitchToAuthenticatingStatus()
		{
			if (_connection.IsReady)
			{
				_connection.Disconnect(DisconnectReason.Manually);
			}

			Status.SetValue(CIdMainConnectionStatus.Authenticating);
		}

		private void OnPellaRoTokenIsNotAuthenticatedEvent(ProtoCHPellaroTokenIsNotAuthenticatedEvent args, string cmdId)
		{
			PellaroIsNotAuthenticatedEventReceived.Raise();
		}

		/// <summary>
		/// Profile pushes are dropped when nobody is logged in; otherwise the existing profile
		/// object is updated in place, so holders of LoggedInUser see the change.
		/// </summary>
		private void OnPellaroUpdatedEvent(ProtoCHPellaroUpdateEvent proto, string cmdId)
		{
			if (LoggedInUser == null)
			{
				return;
			}

			var hubUserProfile = _cIdProfileTranslator.ToDomain(proto.Profile);
			LoggedInUser.Update(hubUserProfile);
			ProfileUpdated.Raise();
		}

		/// <summary>
		/// Persistence is updated and LoggedIn is raised before Status moves to Authenticated, so
		/// LoggedIn handlers still see IsReady as false.
		/// </summary>
		private void OnAuthenticated(CIdUserProfile cIdUserProfile, TokenAuthenticationArgs tokenAuthArgs,
			bool isLoggedInAutomatically,
			CIdLoginMethod loginMethod, bool isNewlyCreated)
		{
			_cIdLoginPersistenceManager.OnAuthenticated(tokenAuthArgs);
			IsLoggedInAutomatically = isLoggedInAutomatically;
			RaiseUserLoggedInIfNeed(cIdUserProfile, loginMethod, isNewlyCreated);

			Status.SetValue(CIdMainConnectionStatus.Authenticated);
		}

		/// <summary>
		/// If the id matches the current user, the old profile object is kept and no LoggedIn event
		/// is raised; for example, re-authenticating user 42 while 42 is logged in changes nothing
		/// here. A different id replaces the profile and raises the event.
		/// </summary>
		private void RaiseUserLoggedInIfNeed(CIdUserProfile cIdUserProfile, CIdLoginMethod loginMethod, bool isNewlyCreated)
		{
			long retrievedUserId = cIdUserProfile.UserId;
			if (LoggedInUser?.UserId == retrievedUserId)
			{
				_logger.Info($"LoggedInUser is still {retrievedUserId}");
				return;
			}

			_logger.Info($"Set LoggedInUser to {retrievedUserId}");
			LoggedInUser = cIdUserProfile;
			LoggedIn.Raise(new CIdLoggedInEventArgs(LoggedInUser, loginMethod, isNewlyCreated));
		}

		/// <summary>
		/// AuthEventReceived is raised for every push, including ones ignored below.
		/// </summary>
		private void OnAuthEvent(ProtoCHPellaroAuthEvent proto, string cmdId)
		{
			var hubUserProfile = _cIdProfileTranslator.ToDomain(proto.Profile);
			var cidAuthArgs = _cIdAuthEventTranslator.ToDomain(proto);
			AuthEventReceived.Raise(cidAuthArgs);

			if (Status.Value.State == CIdMainConnectionState.Authenticating)
			{
				_logger.Info("Ignoring ProtoCHPellaroAuthEvent, because another auth operation is in progress");
				return;
			}

			// Tokens come from the pushed event, not from the authenticate-by-event result, which
			// only decides success and error.
			var tokenAuthArgs = new TokenAuthenticationArgs
			{
				AuthToken = hubUserProfile.AuthToken,
				ReconnectToken = proto.ReconnectToken,
				OneTimeAuthToken = proto.OneTimeAuthToken,
				IsAutoLoginNeededOnNextStart = proto.KeepLoggedIn
			};
			CIdLoginMethod loginMethod = cidAuthArgs.AuthMethod.ToLoginMethod();
			// Passes false for both isLoggedInAutomatically and isNewlyCreated.
			_cIdAuthenticationPromisesFactory.CreateAuthenticateByAuthEventPromise(_connection,
					_cancellationToken.PublicToken)
				.OnCompleted(result => OnAuthenticationPromiseCompleted(result.Succeed, hubUserProfile,
					tokenAuthArgs.AuthToken, tokenAuthArgs.ReconnectToken, result.Error,
					tokenAuthArgs.OneTimeAuthToken, tokenAuthArgs.IsAutoLoginNeededOnNextStart, loginMethod, false, false));
		}

		private void OnCIdConnectionDisconnected(DisconnectReason disconnectReason)
		{
			// Already Disconnected: the user and status are left alone, and ConnectionLost is not
			// raised again.
			if (Status.Value.State == CIdMainConnectionState.Disconnected)
			{
				return;
			}

			// The user is cleared before Status changes, so SetupLastConnectionUserId still sees
			// the previous state.
			ResetLoggedInUser(disconnectReason);
			Status.SetValue(new CIdMainConnectionStatus(disconnectReason));
			ConnectionLost.Raise();
		}

		private void ResetLoggedInUser(DisconnectReason disconnectReason)
		{
			_logger.Info($"Set LoggedInUser to null, DisconnectReason: {disconnectReason}");
			SetupLastConnectionUserId(disconnectReason);
			LoggedInUser = null;
		}

		/// <summary>
		/// During Authenticating the saved id is left untouched. A Manually reason sets it to null;
		/// any other reason saves the current user's id, or null when no one was logged in.
		/// </summary>
		private void SetupLastConnectionUserId(DisconnectReason disconnectReason)
		{
			bool isAuthenticating = Status.Value.State == CIdMainConnectionState.Authenticating;
			if (isAuthenticating)
			{
				return;
			}
			
			_lastConnectionUserId = disconnectReason != DisconnectReason.Manually ? LoggedInUser?.UserId : default(long?);
		}

		/// <summary>
		/// On success, the tokens are stored and the user and Authenticated status are set. On
		/// failure, in this order: the status is set to disconnected, saved credentials may be
		/// wiped, the connection is dropped manually, and LoginError is raised with the error.
		/// </summary>
		private void OnAuthenticationPromiseCompleted(bool succeed, CIdUserProfile cIdUserProfile,
			string authToken,
			string reconnectToken, Error error,
			string oneTimeAuthToken, bool isAutoLoginNeededOnNextStart, CIdLoginMethod loginMethod,
			bool isLoggedInAutomatically, bool isNewlyCreated)
		{
			if (succeed)
			{
				OnAuthenticated(cIdUserProfile,
					new TokenAuthenticationArgs
					{
						AuthToken = authToken,
						OneTimeAuthToken = oneTimeAuthToken,
						ReconnectToken = reconnectToken,
						IsAutoLoginNeededOnNextStart = isAutoLoginNeededOnNextStart
					},
					isLoggedInAutomatically, loginMethod, isNewlyCreated);
			}
			else
			{
				_logger.Info("Authentication failed");
				Status.SetValue(CIdMainConnectionStatus.DisconnectedWithNoReason);

				// The checker decides from the error code whether saved credentials are wiped.
				if (_cIdAuthCredentialsResetChecker.ShouldResetCredentials(error))
				{
					_logger.Info("[XT-10261] CIdMainConnectionManager.OnAuthenticationCompleted() called");
					_cIdLoginPersistenceManager.ResetCredentials();
				}

				_connection.Disconnect(DisconnectReason.Manually);

				LoginError.Raise(error);
			}
		}

		/// <summary>
		/// Status is set before ResetLoggedInUser, so the id reset is not skipped for
		/// Authenticating; because the reason is Manually, the saved id becomes null.
		/// </summary>
		private void OnLogoutCompleted(PromiseResult result)
		{
			Status.SetValue(CIdMainConnectionStatus.DisconnectedWithNoReason);

			ResetLoggedInUser(DisconnectReason.Manually);
			_cIdLoginPersistenceManager.OnSignedOut();

			_connection.Disconnect(DisconnectReason.Manually);
			SignedOut.Raise();
		}

		#endregion

		#region IDisposable implementation

		/// <summary>
		/// Callbacks and handlers are removed first, so the final disconnect cannot reach
		/// OnCIdConnectionDisconnected or change Status. Pending promises are then cancelled, and
		/// the connection is closed and disposed.
		/// </summary>
		public void Dispose()
		{
			_connection.UnregisterCallback<ProtoCHPellaroAuthEvent>(OnAuthEvent);
			_connection.UnregisterCallback<ProtoCHPellaroUpdateEvent>(OnPellaroUpdatedEvent);
			_connection.UnregisterCallback<ProtoCHPellaroTokenIsNotAuthenticatedEvent>(OnPellaRoTokenIsNotAuthenticatedEvent);
			_connection.Disconnected -= OnCIdConnectionDisconnected;
			Status.Invalidated -= OnStateChanged;

			_cancellationToken.Cancel();

			if (_connection.IsReady)
			{
				_connection.Disconnect(DisconnectReason.Manually);
			}

			_connection.Dispose();
		}

		#endregion
	}
}
