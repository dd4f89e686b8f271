/*
 * Signs the user out from a menu tap: it records an analytics event, drops the server connection,
 * waits for the CId logout and then shows the log-in screen. The command is available only when
 * the base class allows it and the build configuration does not set DisableSignOutButton.
 */
using System.Threading.Tasks;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Commands;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.CId;
using Mobile.ViewModels.Commands.Async;


namespace Mobile.ViewModels.Navigation.Items.Commands
{
    [Export(InstanceKind.PerDependency, typeof(ILogoutCommand))]
    public class LogoutCommand : AsyncMobileCommandBase, ILogoutCommand
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("LogoutCommand");
        
        private readonly IAnalyticService _analyticService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IConnectionManager _connectionManager;
        private readonly ILoginScreenService _loginScreenService;

        public LogoutCommand(IConnectionManager connectionManager,
            ILoginScreenService loginScreenService,
            IAnalyticService analyticService,
            IBuildConfiguration buildConfiguration)
            : base(true)
        {
            _connectionManager = connectionManager;
            _loginScreenService = loginScreenService;
            _analyticService = analyticService;
            _buildConfiguration = buildConfiguration;
        }

        protected override bool CanExecuteForMainThread()
        {
            // Both checks must pass, so a build with DisableSignOutButton set keeps sign-out
            // unavailable whatever the base state is.
            return base.CanExecuteForMainThread() && !_buildConfiguration.DisableSignOutButton;
        }

        protected override async Task ExecuteForMainThread()
        {
            _logger.Info($"{nameof(ExecuteForMainThread)}");

            _analyticService.Track(new SignOutClickedAnalyticEvent());

            _connectionManager.DisconnectFromServer(DisconnectReason.Manually);
            // The log-in screen is shown only after this awaited logout completes; both calls pass
            // DisconnectReason.Manually, which marks them as coming from this user action.
            await _connectionManager.LogOutFromCId(DisconnectReason.Manually).AsTaskWithoutException();
            _loginScreenService.ShowLogInScreen();
        }
    }
}
