/*
 * Turns the funds management action into a back stack, or into the trade-app stack when no
 * dedicated one applies. The calculator is asked for the action using the caller's parameters and
 * token. OpenEmbeddedFundsManagement passes those same parameters on to the funds management
 * entry. NavigateToActivateAccount puts ActivateAccountViewModel after the currently selected app.
 * Every other action falls back to a stack with only TradeAppViewModel.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Kyc;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.Single, typeof(IFundsManagementBackStackService))]
    public class FundsManagementBackStackService : IFundsManagementBackStackService
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentAppService _currentAppService;
        private readonly IFundsManagementActionCalculator _fundsManagementActionCalculator;

        public FundsManagementBackStackService(IFundsManagementActionCalculator fundsManagementActionCalculator,
            ICurrentAppService currentAppService,
            IBuildConfiguration buildConfiguration)
        {
            _fundsManagementActionCalculator = fundsManagementActionCalculator;
            _currentAppService = currentAppService;
            _buildConfiguration = buildConfiguration;
        }

        public async Task<IBackStackConfiguration?> GetAvailableBackStack(object? parameters,
            IPublicCancellationToken publicCancellationToken)
        {
            var action = await _fundsManagementActionCalculator.GetAvailableFundsManagementAction(parameters,
                publicCancellationToken);

            // Fallback and every other action share the trade-app stack, including the
            // external-browser actions and SubmittedProfileAccessDisabled.
            return action switch
            {
                FundsManagementAction.OpenEmbeddedFundsManagement => CreateFundsManagementBackStack(parameters),
                FundsManagementAction.NavigateToActivateAccount => CreateActivateAccountBackStack(),
                FundsManagementAction.Fallback => CreateFallBackToWatchlist(),
                _ => CreateFallBackToWatchlist()
            };
        }

        private static IBackStackConfiguration? CreateFallBackToWatchlist()
        {
            // TradeAppViewModel passes the factory's assignability check, so this is a single item
            // with a null parameter.
            return BackStackConfigurationFactory.TradeApp.Create<TradeAppViewModel>();
        }

        private IBackStackConfiguration CreateFundsManagementBackStack(object? parameters)
        {
            // Without the bottom menu, the trade app comes first and funds management follows it;
            // with the bottom menu, funds management is the only entry.
            if (_buildConfiguration.IsBottomMenuEnabled == false)
            {
                return new BackStackConfiguration(new IBackStackConfigurationItem[]
                {
                    new BackStackConfigurationItem(AppKind.Trade.ToViewModelType()),
                    new BackStackConfigurationItem(AppKind.FundsManagement.ToViewModelType(), parameters)
                });
            }

            return new BackStackConfiguration(new IBackStackConfigurationItem[]
            {
                new BackStackConfigurationItem(AppKind.FundsManagement.ToViewModelType(), parameters)
            });
        }

        /// <summary>
        /// The selected app is read at call time, so activation follows whichever app is current.
        /// </summary>
        private IBackStackConfiguration CreateActivateAccountBackStack()
        {
            return new BackStackConfiguration(new IBackStackConfigurationItem[]
            {
                new BackStackConfigurationItem(_currentAppService.SelectedApp.ToViewModelType()),
                new BackStackConfigurationItem(typeof(ActivateAccountViewModel))
            });
        }
    }
}
