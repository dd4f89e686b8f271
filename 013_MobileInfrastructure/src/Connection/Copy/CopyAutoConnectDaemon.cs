/*
 * Watches automatic Copy logins and sends the user to the login screen when a failed login means
 * the stored credentials must be reset. It subscribes to the auto-login service's LoginFailed
 * event on construction and removes that handler in Dispose.
 */
using Mobile.Domain.Connection.Copy;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.CId;
using Common.Domain.CId.Authentication;

namespace Mobile.Infrastructure.Connection.Copy
{
    [Export(InstanceKind.Single, "Copy", typeof(ICopyAutoConnectDaemon))]
    public class CopyAutoConnectDaemon : ICopyAutoConnectDaemon
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AutoConnectDaemon");

        private readonly ICIdAuthCredentialsResetChecker _authCredentialsResetChecker;
        private readonly ICopyAutoLoginService _copyAutoLoginService;
        private readonly ILoginScreenService _loginScreenService;

        public CopyAutoConnectDaemon(ICopyAutoLoginService copyAutoLoginService, ILoginScreenService loginScreenService, ICIdAuthCredentialsResetChecker authCredentialsResetChecker)
        {
            _copyAutoLoginService = copyAutoLoginService;
            _loginScreenService = loginScreenService;
            _authCredentialsResetChecker = authCredentialsResetChecker;

            _copyAutoLoginService.LoginFailed += OnAutoLoginFailed;
        }

        private void OnAutoLoginFailed(Common.Domain.Connection.Error error)
        {
            _logger.Warn($"Login to copy failed with error: {error}");
            // Every failure is logged, but only errors that the reset checker accepts open the
            // login screen; any other failure ends here after logging.
            if (!_authCredentialsResetChecker.ShouldResetCredentials(error))
            {
                return;
            }

            _loginScreenService.ShowLogInScreen();
        }

        /// <summary>
        /// Removes the handler added in the constructor so that a disposed daemon no longer reacts
        /// to failures.
        /// </summary>
        public void Dispose() => _copyAutoLoginService.LoginFailed -= OnAutoLoginFailed;
    }
}
