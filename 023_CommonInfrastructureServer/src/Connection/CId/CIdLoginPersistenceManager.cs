/*
 * Keeps the CId auth token, which is stored through ICIdLoginService, and a reconnect token that
 * is held only in memory. The first TryGetAuthTokens call throws away a stored token when
 * auto-login is not wanted. Successful authentication stores new tokens, and sign-out or a
 * credential reset clears them. OnAuthenticated and the clearing paths mark the manager as
 * initialized, so after them that one-time check no longer runs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Common.Domain.CId.Authentication;
using Common.Infrastructure.Server.Connection.CId.Authentication;

namespace Common.Infrastructure.Server.Connection.CId
{
	[Export(InstanceKind.Single, typeof(ICIdLoginPersistenceManager), typeof(ICIdLoginPersistenceService))]
	public class CIdLoginPersistenceManager : ICIdLoginPersistenceManager, ICIdLoginPersistenceService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CIdLoginPersistenceManager");
		private string _reconnectToken;
		private bool _isInitialized;
		private readonly ICIdLoginService _cIdLoginService;

		public CIdLoginPersistenceManager(ICIdLoginService cIdLoginService)
		{
			_cIdLoginService = cIdLoginService;
		}

		public bool TryGetAuthTokens([NotNullWhen(true)] out string authToken, out string reconnectToken)
		{
			// One-time check: a token kept from an earlier run is dropped unless auto-login was
			// requested for this start.
			if (!_isInitialized)
			{
				_isInitialized = true;
				if (!_cIdLoginService.IsAutoLoginNeeded)
				{
					_cIdLoginService.AuthToken = null;
				}
			}

			authToken = _cIdLoginService.AuthToken;
			reconnectToken = _reconnectToken;

			_logger.Info("Set authToken to " + (string.IsNullOrEmpty(authToken) ? "null" : "value"));

			// Success depends only on the auth token being non-null. The reconnect token may be
			// null either way.
			return authToken != null;
		}

		public bool IsAutoLoginNeededOnStart => _cIdLoginService.IsAutoLoginNeeded;

		public event Action AuthTokensChanged;

		public void OnSignedOut()
		{
			_logger.Info("Clear token value due to OnSignedOut()");

			ClearValues();
		}

		public void ResetCredentials()
		{
			_logger.Info("Clear token value due to OnAuthenticationError()");

			ClearValues();
		}

		public void OnAuthenticated(TokenAuthenticationArgs args)
		{
			_isInitialized = true;

			// An empty token leaves both stored tokens untouched, but the auto-login flag below is
			// still updated.
			if (!string.IsNullOrEmpty(args.AuthToken))
			{
				_cIdLoginService.AuthToken = args.AuthToken;
				// Raised before _reconnectToken is assigned, so handlers that read it during the
				// event see the previous value.
				AuthTokensChanged.Raise();

				_reconnectToken = args.ReconnectToken;
				if (string.IsNullOrEmpty(args.ReconnectToken))
				{
					_logger.Info("Get empty reconnectToken");
				}

				_logger.Info("Set authToken to value");
			}

			_cIdLoginService.IsAutoLoginNeeded = args.IsAutoLoginNeededOnNextStart;
		}

		private void ClearValues()
		{
			_isInitialized = true;
			_cIdLoginService.AuthToken = null;
			AuthTokensChanged.Raise();

			_reconnectToken = null;

			// Turning auto-login off keeps a later start from reusing a token after sign-out or
			// reset.
			_cIdLoginService.IsAutoLoginNeeded = false;
		}
	}
}
