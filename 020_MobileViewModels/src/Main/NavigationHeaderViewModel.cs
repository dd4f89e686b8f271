/*
 * Builds the navigation header's parts at construction: a linked-accounts selector, the current
 * CId details view model, and commands for opening an account, managing accounts and
 * troubleshooting. Each part comes from a factory, is exposed through a get-only property and is
 * disposed in Dispose. The header keeps no other state.
 */
namespace Mobile.ViewModels.Main
{
    using Common.Domain.Application.Configuration.Elronex;

    using Core.Container;
    using Core.Container.Attributes;

    using Mobile.ViewModels.Accounts;
    using Mobile.ViewModels.Accounts.Current;
    using Mobile.ViewModels.Accounts.Selector;
    using Mobile.ViewModels.Base;
    using Mobile.ViewModels.Commands;
    using Mobile.ViewModels.Login;

    [Export(InstanceKind.PerDependency, typeof(INavigationHeaderViewModel), typeof(NavigationHeaderViewModel))]
    public class NavigationHeaderViewModel : ViewModel,
                                                  INavigationHeaderViewModel
    {
        public NavigationHeaderViewModel(ILinkedAccountsSelectorViewModelFactory linkedAccountsSelectorViewModelFactory,
                                         IFactory<ICurrentCIdDetailsViewModel> currentCIdDetailsViewModelFactory,
                                         IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
                                         IFactory<IOpenAccountPageCommand> openAccountPageCommandFactory,
                                         IElronexBuildConfiguration configuration,
                                         INavigationCommandFactory navigationCommandFactory)
        {
            // AllAccounts is passed as the selector's filter type.
            LinkedAccountsSelectorViewModel = linkedAccountsSelectorViewModelFactory.Create(AccountSelectorFilterType.AllAccounts);
            CurrentCIdDetailsViewModel = currentCIdDetailsViewModelFactory.Create();
            OpenAccountCommand = openAccountPageCommandFactory.Create();
            // The manage-accounts target depends on the build configuration: Elronex brokers get
            // their own page.
            ShowManageAccountsCommand = navigationCommandFactory.Create(configuration.IsElronexBroker ? typeof(ElronexManageAccountsViewModel) : typeof(ManageAccountsViewModel));
            TroubleshootingClickCommand = troubleshootingClickCommandFactory.Create();
        }

        public ILinkedAccountsSelectorViewModel LinkedAccountsSelectorViewModel { get; }

        public ICurrentCIdDetailsViewModel CurrentCIdDetailsViewModel { get; }

        public INavigationCommand ShowManageAccountsCommand { get; }

        public ITroubleshootingClickCommand TroubleshootingClickCommand { get; }

        public IOpenAccountPageCommand OpenAccountCommand { get; }

        /// <summary>
        /// Disposes each of the five parts created in the constructor; there are no null checks, so
        /// each factory result is expected to be non-null.
        /// </summary>
        public void Dispose()
        {
            ShowManageAccountsCommand.Dispose();
            OpenAccountCommand.Dispose();
            LinkedAccountsSelectorViewModel.Dispose();
            CurrentCIdDetailsViewModel.Dispose();
            TroubleshootingClickCommand.Dispose();
        }
    }
}
