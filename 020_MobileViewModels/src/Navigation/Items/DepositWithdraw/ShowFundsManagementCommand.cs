/*
 * Command behind the funds-management menu items: it closes the main menu and navigates to the
 * funds-management app, opening the tab kind given at construction. Each navigation takes a fresh
 * token from a provider this command owns, and the command can run only while the build enables
 * funds management.
 */
using Core.Container;
using Core.Container.Attributes;
using Common.Domain.Application.Configuration;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Cancellation;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Navigation.Items.DepositWithdraw
{
    [Export(InstanceKind.PerDependency, typeof(IShowFundsManagementCommand))]
    public class ShowFundsManagementCommand : MobileCommandBase, IShowFundsManagementCommand
    {
        private readonly IBuildConfiguration _buildConfiguration;
        /// <summary>
        /// Supplied per item through the factory, for example Deposits for the deposit entry and
        /// Withdrawal for the withdrawal entry.
        /// </summary>
        private readonly FundsManagementTabKind _fundsManagementTabKind;
        private readonly IMainMenuVisibilityService _mainMenuVisibilityService;
        private readonly IMultiAppNavigationService _multiAppNavigationService;
        private readonly ISingularCancellationTokenProvider _singularCancellationTokenProvider;
        
        public ShowFundsManagementCommand(IMainMenuVisibilityService mainMenuVisibilityService, 
            FundsManagementTabKind fundsManagementTabKind,
            IMultiAppNavigationService multiAppNavigationService,
            IBuildConfiguration buildConfiguration,
            IFactory<ISingularCancellationTokenProvider> singularCancellationTokenProviderFactory) 
            : base(true)
        {
            _mainMenuVisibilityService = mainMenuVisibilityService;
            _fundsManagementTabKind = fundsManagementTabKind;
            _multiAppNavigationService = multiAppNavigationService;
            _buildConfiguration = buildConfiguration;
            _singularCancellationTokenProvider = singularCancellationTokenProviderFactory.Create();
        }

        protected override void ExecuteForMainThread()
        {
            var parameters = new FundsManagementViewModelParameters
            {
                DesiredTabKind = _fundsManagementTabKind
            };
            _mainMenuVisibilityService.IsOpened = false;
            // A new token is taken from the provider on each tap, through
            // CancelExistedAndCreateNew, so a later tap can cancel the token handed to an earlier
            // navigation.
            _multiAppNavigationService.NavigateTo(AppKind.FundsManagement, parameters, _singularCancellationTokenProvider.CancelExistedAndCreateNew());
        }

        protected override bool CanExecuteForMainThread() => _buildConfiguration.IsFundsManagementEnabled;

        public override void Dispose()
        {
            base.Dispose();
            // The command created this provider from its factory, so the command owns it and
            // disposes it.
            _singularCancellationTokenProvider.Dispose();
        }
    }
}
