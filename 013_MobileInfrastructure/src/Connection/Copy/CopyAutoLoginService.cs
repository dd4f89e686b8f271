/*
 * Logs in to Copy automatically with persisted auth tokens whenever a login becomes possible.
 * Three triggers lead to the same check: Resume, a change of the persisted tokens, and a reconnect
 * request from the scheduler, which is itself scheduled when the connection is lost. The check
 * requires Copy to be enabled in the build, tokens to be persisted, the service not to be
 * suspended and the connection to be disconnected. A failed login is forwarded through
 * LoginFailed.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.CId;
using Common.Domain.Connection;
using Common.Domain.CId.Authentication;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Connection.CId;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using ICopyAutoLoginService = Mobile.Infrastructure.Connection.Copy.ICopyAutoLoginService;
using IReconnectScheduler = Mobile.Infrastructure.Connection.Copy.IReconnectScheduler;
using System;

namespace Mobile.Infrastructure.Connection.Copy
{
    [Export(InstanceKind.Single, "Copy", typeof(ICopyAutoLoginService))]
    public class CopyAutoLoginService : ICopyAutoLoginService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CopyAutoLoginService));

        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdLoginPersistenceManager _cIdLoginPersistenceManager;
        private readonly ICopyConnectionManager _copyConnectionManager;
        private readonly IReconnectScheduler _reconnectScheduler;
        /// <summary>
        /// Starts suspended, so token changes and reconnect requests attempt no login until Resume
        /// is called.
        /// </summary>
        private bool _suspended = true;

        public CopyAutoLoginService(ICopyConnectionManager copyConnectionManager, ICIdLoginPersistenceManager cIdLoginPersistenceManager, IFactory<IReconnectScheduler> reconnectSchedulerFactory,
                                    IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
            _copyConnectionManager = copyConnectionManager;
            _cIdLoginPersistenceManager = cIdLoginPersistenceManager;
            // The scheduler is created here from a factory, so this service owns it, which is why
            // Dispose disposes it after unsubscribing.
            _reconnectScheduler = reconnectSchedulerFactory.Create();
            _cIdLoginPersistenceManager.AuthTokensChanged += OnLoginPersistenceManagerAuthTokenChanged;
            _copyConnectionManager.ConnectionLost += OnConnectionLost;
            _reconnectScheduler.ReconnectRequested += Reconnect;
        }

        /// <summary>
        /// Only blocks future attempts; it leaves the connection manager and any existing
        /// connection untouched.
        /// </summary>
        public void Suspend() => _suspended = true;

        public void Resume()
        {
            _suspended = false;
            LoginIfPossible();
        }

        public event Action<Error> LoginFailed;

        private void LoginIfPossible()
        {
            if (!_buildConfiguration.IsCopyEnabled)
            {
                return;
            }

            if (!_cIdLoginPersistenceManager.TryGetAuthTokens(out var encryptedAuthToken, out var pellaroUserId))
            {
                _logger.Info("Skip login in Copy because token is not persisted");
                return;
            }

            // Checked after the token lookup, so a suspended service with no tokens logs the
            // missing-token message rather than the suspended one.
            if (_suspended)
            {
                _logger.Info("Skip login in Copy because suspended");
                return;
            }

            _logger.Info($"{nameof(_copyConnectionManager)}.{nameof(_copyConnectionManager.ConnectionState)}: {_copyConnectionManager.ConnectionState}");
            // Any state other than Disconnected skips the login, so an attempt is made only when
            // the manager reports no connection.
            if (_copyConnectionManager.ConnectionState == CIdMainConnectionState.Disconnected)
            {
                _copyConnectionManager.LoginWithToken(encryptedAuthToken, pellaroUserId).OnFailure(result => { LoginFailed.Raise(result.Error); });
            }
        }

        private void OnConnectionLost() => _reconnectScheduler.Schedule();

        private void OnLoginPersistenceManagerAuthTokenChanged() => LoginIfPossible();

        private void Reconnect() => LoginIfPossible();

        public void Dispose()
        {
            _copyConnectionManager.ConnectionLost -= OnConnectionLost;
            _cIdLoginPersistenceManager.AuthTokensChanged -= OnLoginPersistenceManagerAuthTokenChanged;
            _reconnectScheduler.ReconnectRequested -= Reconnect;
            _reconnectScheduler.Dispose();
        }
    }
}
