/*
 * Backs a manage-accounts screen whose commands open demo and live account creation, the trading
 * accounts list and OpenMyElronexCommand. The constructor builds the four commands and two
 * calculated flags, then subscribes to the demo and live page services' IsReadyChanged events.
 * Each readiness change refreshes the matching flag and re-raises CanExecuteChanged on the
 * matching command, so the enabled state and the web-page flag follow that service. Live creation
 * goes to the featured broker page whenever that service is configured, and to the regular live
 * page otherwise. Dispose undoes both subscriptions and disposes the four commands.
 */
using System;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Login.Demo;
using Mobile.ViewModels.Login.Live;
using Mobile.ViewModels.Navigation.Items.Commands.Elronex;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// Manage-accounts screen variant with an OpenMyElronex command instead of the credential,
    /// pellaro and session commands.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ElronexManageAccountsViewModel))]
    public class ElronexManageAccountsViewModel : TabOrScreenViewModel, IElronexManageAccountsViewModel, IFullScreenViewModel, INavigatableViewModel, IAnalyticIdProvider, ITitleProvider, IPageViewModelShownInCurrentApp, IDisposable
    {
        /// <summary>
        /// These flags back the IsCreate...OpensWebPage properties. Each wraps a lambda over the
        /// matching service's CreateAccountTabOpensWebPage, and the readiness handlers below are
        /// the only place either one is refreshed.
        /// </summary>
        private readonly ICalculatedField<bool> _isCreateDemoAccountOpensWebPageField;
        private readonly ICalculatedField<bool> _isCreateLiveAccountOpensWebPageField;
        private readonly IOpenDemoAccountPageService _openDemoAccountPageService;
        private readonly IOpenFeaturedBrokerLiveAccountPageService _openFeaturedBrokerLiveAccountPageService;
        private readonly IOpenLiveAccountPageService _openLiveAccountPageService;

        public string Title { get; } = MobileStrings.ManageAccounts;

        public ElronexManageAccountsViewModel(
            IOpenLiveAccountPageService openLiveAccountPageService,
            IOpenDemoAccountPageService openDemoAccountPageService,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IOpenFeaturedBrokerLiveAccountPageService openFeaturedBrokerLiveAccountPageService,
            IFactory<IOpenMyElronexCommand> openMyElronexCommandFactory,
            INavigationCommandFactory navigationCommandFactory)
        {
            _openLiveAccountPageService = openLiveAccountPageService;
            _openDemoAccountPageService = openDemoAccountPageService;
            _openFeaturedBrokerLiveAccountPageService = openFeaturedBrokerLiveAccountPageService;
            OpenMyElronexCommand = openMyElronexCommandFactory.Create();
            OpenTradingAccountsCommand = navigationCommandFactory.Create(typeof(TradingAccountsViewModel), null);
            // Each command pairs an action with a can-execute check that reads service state when
            // it is evaluated. Only the RaiseCanExecuteChanged calls in the readiness handlers
            // prompt a re-check.
            OpenLiveAccountCommand = mobileRelayCommandFactory.Create(OpenLiveAccount, CanOpenLiveAccount, true);
            OpenDemoAccountCommand = mobileRelayCommandFactory.Create(OpenDemoAccount, CanOpenDemoAccount, true);
            _isCreateDemoAccountOpensWebPageField = CalculatedFields.CreateCalculatedField(this, nameof(IsCreateDemoAccountOpensWebPage),
                () => _openDemoAccountPageService.CreateAccountTabOpensWebPage);
            _isCreateLiveAccountOpensWebPageField = CalculatedFields.CreateCalculatedField(this, nameof(IsCreateLiveAccountOpensWebPage),
                () => _openLiveAccountPageService.CreateAccountTabOpensWebPage);
            // Subscribed last, after the commands and fields exist, because the handlers use both.
            // Dispose removes these handlers so the services stop holding a reference to this view
            // model.
            _openDemoAccountPageService.IsReadyChanged += OnOpenDemoAccountPageServiceReadyChanged;
            _openLiveAccountPageService.IsReadyChanged += OnOpenLiveAccountPageServiceReadyChanged;
        }

        public IOpenMyElronexCommand OpenMyElronexCommand { get; }

        public INavigationCommand OpenTradingAccountsCommand { get; }

        public IMobileCommand OpenDemoAccountCommand { get; }

        public IMobileCommand OpenLiveAccountCommand { get; }

        public bool IsCreateDemoAccountOpensWebPage
        {
            get { return _isCreateDemoAccountOpensWebPageField.Value; }
        }

        public bool IsCreateLiveAccountOpensWebPage
        {
            get { return _isCreateLiveAccountOpensWebPageField.Value; }
        }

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
        /// Demo creation needs both readiness and permission; if either is false, the command is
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
        /// Enabled when the regular live service is both ready and allowing creation, or when the
        /// featured broker service is configured regardless of those two. Example: IsReady false
        /// and IsConfigured true gives true, and OpenLiveAccount then takes the featured broker
        /// branch.
        /// </summary>
        private bool CanOpenLiveAccount()
        {
            return (_openLiveAccountPageService.IsReady && _openLiveAccountPageService.IsLiveAccountCreationAllowed)
                   || _openFeaturedBrokerLiveAccountPageService.IsConfigured;
        }

        private void OpenLiveAccount()
        {
            // The featured broker takes precedence: when it is configured, the regular live page
            // is never shown, even if that service is ready and allows creation.
            if (_openFeaturedBrokerLiveAccountPageService.IsConfigured)
            {
                _openFeaturedBrokerLiveAccountPageService.OpenFeaturedBrokerLiveAccountPage();
                return;
            }

            _openLiveAccountPageService.ShowOpenLiveAccountPage();
        }

        /// <summary>
        /// Unsubscribes first so no readiness handler reaches the commands after they are disposed.
        /// </summary>
        public void Dispose()
        {
            _openDemoAccountPageService.IsReadyChanged -= OnOpenDemoAccountPageServiceReadyChanged;
            _openLiveAccountPageService.IsReadyChanged -= OnOpenLiveAccountPageServiceReadyChanged;
            OpenMyElronexCommand.Dispose();
            OpenTradingAccountsCommand.Dispose();
            OpenDemoAccountCommand.Dispose();
            OpenLiveAccountCommand.Dispose();
        }
    }
}
