/*
 * Single entry point for switching to an app. It logs the request and lets funds management be
 * handled in an external browser when possible. Otherwise it replaces the navigation back stack
 * with one built by IMultiAppBackStackService.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.Single, typeof(IMultiAppNavigationService))]
    public class MultiAppNavigationService : IMultiAppNavigationService
    {
        private readonly IMultiAppBackStackService _multiAppBackStackService;
        private readonly INavigationService _navigationService;
        private readonly IOpenFundsManagementInExternalBrowserService _openFundsManagementInExternalBrowserService;

        public MultiAppNavigationService(
            INavigationService navigationService,
            IMultiAppBackStackService multiAppBackStackService,
            IOpenFundsManagementInExternalBrowserService openFundsManagementInExternalBrowserService)
        {
            _navigationService = navigationService;
            _multiAppBackStackService = multiAppBackStackService;
            _openFundsManagementInExternalBrowserService = openFundsManagementInExternalBrowserService;
        }
        
        public async Task NavigateTo(
            AppKind appKind,
            object parameters,
            IPublicCancellationToken publicCancellationToken)
        {
            _logger.Info("NavigateTo: " + appKind);

            // The && short-circuits, so the browser service is consulted only for FundsManagement;
            // a true result means the request was handled outside the app and no back stack is
            // set.
            if (appKind == AppKind.FundsManagement 
                && await _openFundsManagementInExternalBrowserService
                    .TryOpenFundsManagementInExternalBrowser(appKind, parameters, publicCancellationToken))
            {
                return;
            }

            var backStackConfiguration = await _multiAppBackStackService.GetBackStack(
                    appKind,
                    parameters,
                    publicCancellationToken);

            // NavigationServiceBase.SetBackStack does nothing while navigation is locked, so
            // during maintenance mode this call has no effect.
            _navigationService.SetBackStack(backStackConfiguration);
        }

        /// <summary>
        /// Static, so one logger is shared by every instance.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MultiAppNavigationService));
    }
}
