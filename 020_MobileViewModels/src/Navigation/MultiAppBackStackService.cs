/*
 * Builds the back stack that navigation uses to open a given app. Trade uses the trade app
 * factory, and funds management asks a dedicated async service. Every other app kind gets a stack
 * built here that puts TradeAppViewModel at the root when the build has no bottom menu, which
 * matches the root rule checked in NavigationServiceBase.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.CId;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.Single, typeof(IMultiAppBackStackService))]
    public class MultiAppBackStackService : IMultiAppBackStackService
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IFundsManagementBackStackService _fundsManagementBackStackService;

        public MultiAppBackStackService(
            IBuildConfiguration buildConfiguration,
            IFundsManagementBackStackService fundsManagementBackStackService)
        {
            _buildConfiguration = buildConfiguration;
            _fundsManagementBackStackService = fundsManagementBackStackService;
        }

        public async Task<IBackStackConfiguration> GetBackStack(
            AppKind appKind,
            object appViewModelParameter,
            IPublicCancellationToken publicCancellationToken)
        {
            IBackStackConfiguration backStackConfiguration;

            switch (appKind)
            {
                case AppKind.Trade:
                    // The as-cast yields null when the parameter is not
                    // TradeAppViewModelParameters, so the factory receives null instead of a cast
                    // exception being thrown.
                    backStackConfiguration = 
                        BackStackConfigurationFactory.TradeApp.Create(appViewModelParameter as TradeAppViewModelParameters);
                    break;
                case AppKind.FundsManagement:
                    backStackConfiguration = 
                        await _fundsManagementBackStackService.GetAvailableBackStack(appViewModelParameter, publicCancellationToken);
                    break;
                default:
                    backStackConfiguration = CreateOtherAppBackStack(appKind, appViewModelParameter);
                    break;
            }

            return backStackConfiguration;
        }

        private IBackStackConfiguration CreateOtherAppBackStack(AppKind appKind, object appViewModelParameter)
        {
            var backStack = new List<IBackStackConfigurationItem>();

            // Example: with the bottom menu disabled, a request for another app yields
            // [TradeAppViewModel with no parameter, that app's view model with its parameter];
            // with it enabled, only the second item.
            if (_buildConfiguration.IsBottomMenuEnabled == false)
            {
                // add TradeApp to back stack if current build have bottom menu disabled
                backStack.Add(new BackStackConfigurationItem(typeof(TradeAppViewModel), null));
            }

            // The app's own view model is always the last, top-most item, and it carries the
            // caller's parameter.
            backStack.Add(
                new BackStackConfigurationItem(
                    appKind.ToViewModelType(),
                    appViewModelParameter));

            return new BackStackConfiguration(backStack);
        }
    }
}
