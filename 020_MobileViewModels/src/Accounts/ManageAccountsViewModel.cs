/*
 * Backs the full manage-accounts screen. It creates the current CId details view model, the
 * credentials, pellaro and sessions commands, navigation to the trading accounts list, and
 * commands that open demo and live account creation. Two calculated flags report whether each
 * creation tab opens a web page. Those flags and the creation commands' can-execute state are
 * refreshed only when the demo or live page service raises IsReadyChanged. Live creation goes to
 * the featured broker page whenever that service is configured. Dispose drops both subscriptions
 * and disposes every object the constructor created.
 */
using System;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts.Current;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Login.Demo;
using Mobile.ViewModels.Login.Live;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// Full manage-accounts screen. It owns the current-account details view model and the
    /// credentials, pellaro and sessions commands, and disposes them all.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ManageAccountsViewModel))]
    public class ManageAccountsViewModel : TabOrScreenViewModel, IFullScreenViewModel, INavigatableViewModel, IAnalyticIdProvider, ITitleProvider, IPageViewModelShownInCurrentApp, IDisposable
    {
        /// <summary>
        /// These flags back the IsCreate...OpensWebPage properties. Each reads the matching
        /// service's CreateAccountTabOpensWebPage and is refreshed only from the readiness
        /// handlers.
        /// </summary>
        private readonly ICalculatedField<bool> _isCreateDemoAccountOpensWebPageField;
        private readonly ICalculatedField<bool> _isCreateLiveAccountOpensWebPageField;
        private readonly IOpenDemoAccountPageService _openDemoAccountPageService;
        private readonly IOpenFeaturedBrokerLiveAccountPageService _openFeaturedBrokerLiveAccountPageService;
        private readonly IOpenLiveAccountPageService _openLiveAccountPageService;

        public string Title { get; } = MobileStrings.ManageAccounts;

        public ManageAccountsViewModel(
            IFactory<ICurrentCIdDetailsViewModel> currentTraderDetailsViewModelFactory,
            IOpenLiveAccountPageService openLiveAccountPageService,
            IOpenDemoAccountPageService openDemoAccountPageService,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IOpenFeaturedBrokerLiveAccountPageService openFeaturedBrokerLiveAccountPageService,
            IManageAccountCommandFactory manageAccountCommandFactory,
            INavigationCommandFactory navigationCommandFactory)
        {
            _openLiveAccountPageService = openLiveAccountPageService;
            _openDemoAccountPageService = openDemoAccountPageService;
            _openFeaturedBrokerLiveAccountPageService = openFeaturedBrokerLiveAccountPageService;
            // The details view model and the three manage commands are created through factories
            // here and disposed in Dispose, so this view model owns their lifetime.
            CurrentCIdDetailsViewModel = currentTraderDetailsViewModelFactory.Create();
            ManageCredentialsCommand = manageAccountCommandFactory.CreateManageCredentialsCommand();
            ManagePellaroCommand = manageAccountCommandFactory.CreateManagePellaroCommand();
            ManageSessionsCommand = manageAccountCommandFactory.CreateManageSessionsCommand();
            OpenTradingAccountsCommand = navigationCommandFactory.Create(typeof(TradingAccountsViewModel), null);
            // Each can-execute check reads service state when it is evaluated. Only the
            // RaiseCanExecuteChanged calls in the readiness handlers prompt a re-check.
            OpenLiveAccountCommand = mobileRelayCommandFactory.Create(OpenLiveAccount, CanOpenLiveAccount, true);
            OpenDemoAccountCommand = mobileRelayCommandFactory.Create(OpenDemoAccount, CanOpenDemoAccount, true);
            _isCreateDemoAccountOpensWebPageField = CalculatedFields.CreateCalculatedField(this, nameof(IsCreateDemoAccountOpensWebPage),
                () => _openDemoAccountPageService.CreateAccountTabOpensWebPage);
            _isCreateLiveAccountOpensWebPageField = CalculatedFields.CreateCalculatedField(this, nameof(IsCreateLiveAccountOpensWebPage),
                () => _openLiveAccountPageService.CreateAccountTabOpensWebPage);
            // Subscribed last, after the commands and fields exist, because the handlers use both.
            // Dispose removes these handlers so the services no longer reference this view model.
            _openDemoAccountPageService.IsReadyChanged += OnOpenDemoAccountPageServiceReadyChanged;
            _openLiveAccountPageService.IsReadyChanged += OnOpenLiveAccountPageServiceReadyChanged;
        }

        public bool IsCreateDemoAccountOpensWebPage
        {
            get { return _isCreateDemoAccountOpensWebPageField.Value; }
        }

        public bool IsCreateLiveAccountOpensWebPage
        {
            get { return _isCreateLiveAccountOpensWebPageField.Value; }
        }

        public ICurrentCIdDetailsViewModel CurrentCIdDetailsViewModel { get; }

        public INavigationCommand OpenTradingAccountsCommand { get; }

        public IMobileCommand OpenDemoAccountCommand { get; }

        public IMobileCommand OpenLiveAccountCommand { get; }

        public IMobileCommand ManageCredentialsCommand { get; }

        public IMobileCommand ManagePellaroCommand { get; }

        public IMobileCommand ManageSessionsCommand { get; }

        public string AnalyticScreenId
        {
            get { return "ManageAccounts"; }
        }

        private void OnOpenDemoAccountPageServiceReadyChanged()
        {
            _isCreateDemoAccountOpensWebPageField.Refresh();
            OpenDemoAccountCommand.RaiseCanExecuteChanged();
        }

        private void OnOpenLiveAccountPageServiceReadyChanged()
        {
            _isCreateLiveAccountOpensWebPageField.Refresh();
            OpenLiveAccountCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Requires both readiness and permission; if either is false, the demo command is
        /// disabled.
        /// </summary>
        private bool CanOpenDemoAccount()
        {
            return _openDemoAccountPageService.IsReady && _openDemoAccountPageService.IsDemoAccountCreationAllowed;
        }

        private void OpenDemoAccount()
        {
            _openDemoAccountPageService.ShowOpenDemoAccountPage();
        }

        /// <summary>
        /// True when the regular live service is ready and allows creation, or when the featured
        /// broker service is configured regardless of those two. Example: IsReady true,
        /// IsLiveAccountCreationAllowed false and IsConfigured false gives false, so the command is
        /// disabled.
        /// </summary>
        private bool CanOpenLiveAccount()
        {
            return (_openLiveAccountPageService.IsReady && _openLiveAccountPageService.IsLiveAccountCreationAllowed)
                   || _openFeaturedBrokerLiveAccountPageService.IsConfigured;
        }

        private void OpenLiveAccount()
        {
            // The featured broker takes precedence: when it is configured, the regular live page
            // is not shown even if that service is ready and allowing creation.
            if (_openFeaturedBrokerLiveAccountPageService.IsConfigured)
            {
                _openFeaturedBrokerLiveAccountPageService.OpenFeaturedBrokerLiveAccountPage();
                return;
            }

            _openLiveAccountPageService.ShowOpenLiveAccountPage();
        }

        /// <summary>
        /// Unsubscribes first so no readiness handler runs against commands after they are
        /// disposed. It then disposes the details view model and all six commands created in the
        /// constructor.
        /// </summary>
        public void Dispose()
        {
            _openDemoAccountPageService.IsReadyChanged -= OnOpenDemoAccountPageServiceReadyChanged;
            _openLiveAccountPageService.IsReadyChanged -= OnOpenLiveAccountPageServiceReadyChanged;
            CurrentCIdDetailsViewModel.Dispose();
            ManageCredentialsCommand.Dispose();
            ManagePellaroCommand.Dispose();
            ManageSessionsCommand.Dispose();
            OpenTradingAccountsCommand.Dispose();
            OpenDemoAccountCommand.Dispose();
            OpenLiveAccountCommand.Dispose();
        }
    }
}
