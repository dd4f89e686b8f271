/*
 * Command that opens a dialog of account-creation actions: a demo page, a live page and the
 * featured-broker live command, each listed only when it can run at that moment. The command
 * itself can execute when at least one of them can. Demo and live each need no trading account to
 * be in creation, their page service to be ready, and creation to be allowed; the featured-broker
 * entry follows that command's own CanExecute. A change in the creating flag or in either
 * service's readiness raises CanExecuteChanged on both inner commands and on this one.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Login.Demo;
using Mobile.ViewModels.Login.Live;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Login
{
    [Export(InstanceKind.PerDependency, typeof(IOpenAccountPageCommand))]
    public class OpenAccountPageCommand : MobileCommandBase, IOpenAccountPageCommand
    {
        private readonly ICommandViewModelFactory _commandViewModelFactory;
        private readonly IMobileCommand _createDemoAccountCommand;
        private readonly IMobileCommand _createLiveAccountCommand;
        private readonly IDialogService _dialogService;
        private readonly IIsCreatingAnyTradingAccountValueSource _isCreatingAnyTradingAccountValueSource;
        private readonly IOpenDemoAccountPageService _openDemoAccountPageService;
        private readonly IOpenFeaturedBrokerLiveAccountCommand _openFeaturedBrokerLiveAccountCommand;
        private readonly IOpenLiveAccountPageService _openLiveAccountPageService;

        public OpenAccountPageCommand(IIsCreatingAnyTradingAccountValueSource isCreatingAnyTradingAccountValueSource,
            IOpenDemoAccountPageService openDemoAccountPageService,
            IOpenLiveAccountPageService openLiveAccountPageService,
            IDialogService dialogService,
            ICommandViewModelFactory commandViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IFactory<IOpenFeaturedBrokerLiveAccountCommand> openFeaturedBrokersCommandFactory)
            : base(true)
        {
            _isCreatingAnyTradingAccountValueSource = isCreatingAnyTradingAccountValueSource;
            _openDemoAccountPageService = openDemoAccountPageService;
            _openLiveAccountPageService = openLiveAccountPageService;
            _dialogService = dialogService;
            _commandViewModelFactory = commandViewModelFactory;
            // Created once here and owned by this command, which disposes it.
            _openFeaturedBrokerLiveAccountCommand = openFeaturedBrokersCommandFactory.Create();

            // The inner commands share the predicates this command checks, so a listed action is
            // also enabled when tapped.
            _createDemoAccountCommand = mobileRelayCommandFactory.Create(_openDemoAccountPageService.ShowOpenDemoAccountPage, CanCreateDemoAccount);
            _createLiveAccountCommand = mobileRelayCommandFactory.Create(_openLiveAccountPageService.ShowOpenLiveAccountPage, CanCreateLiveAccount);
            // Each of these three subscriptions is removed in Dispose.
            _isCreatingAnyTradingAccountValueSource.Invalidated += IsCreatingAnyTradingAccountValueSourceOnInvalidated;
            _openDemoAccountPageService.IsReadyChanged += RaiseAllCanExecuteChanged;
            _openLiveAccountPageService.IsReadyChanged += RaiseAllCanExecuteChanged;
        }

        private void IsCreatingAnyTradingAccountValueSourceOnInvalidated()
        {
            RaiseAllCanExecuteChanged();
        }

        /// <summary>
        /// Refreshes the inner commands first, then this command, whose state depends on theirs.
        /// </summary>
        private void RaiseAllCanExecuteChanged()
        {
            _createLiveAccountCommand.RaiseCanExecuteChanged();
            _createDemoAccountCommand.RaiseCanExecuteChanged();
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Example: while any trading account is being created, both demo and live are false, so
        /// the command stays enabled only if the featured-broker command can run.
        /// </summary>
        protected override bool CanExecuteForMainThread()
        {
            return CanCreateDemoAccount()
                   || CanCreateLiveAccount()
                   || CanOpenFeaturedBrokers();
        }

        private bool CanCreateLiveAccount()
        {
            return _isCreatingAnyTradingAccountValueSource.Value == false
                   && _openLiveAccountPageService.IsReady
                   && _openLiveAccountPageService.IsLiveAccountCreationAllowed;
        }


        private bool CanCreateDemoAccount()
        {
            return _isCreatingAnyTradingAccountValueSource.Value == false
                   && _openDemoAccountPageService.IsReady
                   && _openDemoAccountPageService.IsDemoAccountCreationAllowed;
        }


        private bool CanOpenFeaturedBrokers()
        {
            return _openFeaturedBrokerLiveAccountCommand.CanExecute();
        }

        /// <summary>
        /// Async void as a command handler. The checks run again at click time, so the dialog shows
        /// the current state; live and featured-broker entries share the OpenLiveAccount label.
        /// </summary>
        protected override async void ExecuteForMainThread()
        {
            List<ICommandViewModel> actions = new List<ICommandViewModel>();
            if (CanCreateDemoAccount())
            {
                actions.Add(_commandViewModelFactory.Create(MobileStrings.OpenDemoAccount, _createDemoAccountCommand));
            }

            if (CanCreateLiveAccount())
            {
                actions.Add(_commandViewModelFactory.Create(MobileStrings.OpenLiveAccount, _createLiveAccountCommand));
            }

            if (CanOpenFeaturedBrokers())
            {
                actions.Add(_commandViewModelFactory.Create(MobileStrings.OpenLiveAccount, _openFeaturedBrokerLiveAccountCommand));
            }

            await _dialogService.ShowActionsDialog(MobileStrings.CreateAccount, actions.ToArray());
        }

        /// <summary>
        /// Unsubscribes the three handlers and disposes the three commands this instance created,
        /// then the base.
        /// </summary>
        public override void Dispose()
        {
            _isCreatingAnyTradingAccountValueSource.Invalidated -= IsCreatingAnyTradingAccountValueSourceOnInvalidated;
            _openDemoAccountPageService.IsReadyChanged -= RaiseAllCanExecuteChanged;
            _openLiveAccountPageService.IsReadyChanged -= RaiseAllCanExecuteChanged;
            _createLiveAccountCommand.Dispose();
            _createDemoAccountCommand.Dispose();
            _openFeaturedBrokerLiveAccountCommand.Dispose();
            base.Dispose();
        }
    }
}
