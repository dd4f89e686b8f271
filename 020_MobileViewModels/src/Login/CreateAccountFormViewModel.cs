/*
 * Drives a create-account form by picking an initial deposit currency, saving it in the properties
 * storage, and running creation through a controller whose result events decide what happens next.
 * The constructor wires the controller events and builds the command and the advanced-settings
 * view model, and Dispose removes the same handlers. Running CreateAccountCommand validates, sets
 * the busy flag and shows a full-screen loader, then hands over to the subclass's OnCreateAccount.
 * On success it stops the loader, logs in with the returned credentials, raises the created event
 * and analytics, and sets navigation to the trade app; on failure it stops the loader and shows an
 * error dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Account.Events;
using Mobile.Domain.Analytic.Events;
using Mobile.LocalizedStrings;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.ViewModels.Login;
using Common.ViewModels.Services;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Login
{
    /// <summary>
    /// Subclasses supply Summary and the actual request in OnCreateAccount, while this base keeps
    /// the shared state and reacts to the controller's outcome.
    /// </summary>
    public abstract class CreateAccountFormViewModel : ViewModelWithPropagatedValidation, ICreateAccountFormViewModel
    {
        /// <summary>
        /// Compared in OnCreateAccountControllerFailed to choose the currency-specific error text
        /// over the generic one.
        /// </summary>
        private const string InvalidCurrencyErrorCode = "CH_DEPOSIT_CURRENCY_INVALID";
        private readonly IAccountCreatedEventSource _accountCreatedEventSource;
        private readonly IAnalyticService _analyticService;
        private readonly IConnectionManager _connectionManager;
        private readonly ICreateAccountController _createAccountController;
        private readonly ICreateAccountMessages _createAccountMessages;
        /// <summary>
        /// Backing field for Currency; it calls OnCurrencyChanged with each new value.
        /// </summary>
        private readonly IMobileThreadSafeField<string> _currencyField;
        private readonly IDefaultCurrencyDetectingService _defaultCurrencyDetectingService;
        private readonly IDialogService _dialogService;
        private readonly IFullScreenProgressService _fullScreenProgressService;
        private readonly INavigationService _navigationService;
        private readonly ICreateAccountSettings _settings;
        private readonly ICreateAccountPropertiesStorage _createAccountPropertiesStorage;
        /// <summary>
        /// Set to true only in CreateAccount; both result handlers ignore controller events while
        /// it is false, for example before this form has started a request.
        /// </summary>
        private bool _isBusyCreatingAccount;
        /// <summary>
        /// Loader from the latest CreateAccount call; either outcome stops it, and Dispose disposes
        /// it.
        /// </summary>
        private IProgressItem _progressItem;

        protected CreateAccountFormViewModel(ICreateAccountSettings createAccountSettings,
            ICreateAccountController createAccountController,
            ICreateAccountPropertiesStorage createAccountPropertiesStorage,
            ICreateAccountMessages createAccountMessages,
            IDefaultCurrencyDetectingService defaultCurrencyDetectingService,
            IConnectionManager connectionManager,
            IFullScreenProgressService fullScreenProgressService,
            IDialogService dialogService,
            INavigationService navigationService,
            IAccountCreatedEventSource accountCreatedEventSource,
            IAnalyticService analyticService,
            IAdvancedAccountSettingsViewModelFactory advancedAccountSettingsViewModelFactory,
            Common.Domain.ValueSources.IValueSource<int[]> leveragesValueSource,
            ICreateAccountDefaultLeverageProvider createAccountDefaultLeverageProvider)
        {
            _accountCreatedEventSource = accountCreatedEventSource;
            _settings = createAccountSettings;
            _createAccountPropertiesStorage = createAccountPropertiesStorage;
            _createAccountMessages = createAccountMessages;
            _defaultCurrencyDetectingService = defaultCurrencyDetectingService;
            _connectionManager = connectionManager;
            _fullScreenProgressService = fullScreenProgressService;
            _dialogService = dialogService;
            _navigationService = navigationService;
            _createAccountController = createAccountController;
            _analyticService = analyticService;
            _createAccountController.IsReadyChanged += RaiseCanCreateAccountChanged;

            // Must come before the field is created, because GetDefaultCurrency checks the stored
            // currency against Currencies.
            Currencies = _settings.DepositCurrencies;
            // The start value comes from storage or settings, and later changes go through
            // OnCurrencyChanged.
            _currencyField = MobileThreadSafeFields.CreateMutable(this, GetDefaultCurrency(), OnCurrencyChanged);
            // Starts detection only when storage holds no currency; until it reports, the settings
            // default stays.
            SetDefaultCurrency();
            _createAccountController.Succeeded += OnCreateAccountSucceeded;
            _createAccountController.Failed += OnCreateAccountControllerFailed;
            // Assigned after the currency field exists; InvalidateCommands null-checks it so a
            // currency change raised before this line finds no command rather than failing.
            CreateAccountCommand = new MobileRelayCommand(CreateAccount, CanCreateAccount);
            AdvancedAccountSettingsViewModel = advancedAccountSettingsViewModelFactory.Create(_settings, leveragesValueSource, createAccountDefaultLeverageProvider, createAccountPropertiesStorage);
        }

        public IMobileCommand CreateAccountCommand { get; }

        public IEnumerable<string> Currencies { get; }

        public string Currency
        {
            get => _currencyField.Get();
            set => _currencyField.Set(value);
        }

        public IAdvancedAccountSettingsViewModel AdvancedAccountSettingsViewModel { get; }

        public abstract string Summary { get; }

        /// <summary>
        /// The base rule is only the controller's readiness; RaiseCanCreateAccountChanged refreshes
        /// it when that changes.
        /// </summary>
        protected virtual bool CanCreateAccount()
        {
            return _createAccountController.IsReady;
        }

        /// <summary>
        /// Example: a stored "EUR" that is in Currencies is used; a stored code missing from the
        /// list, or no stored code, gives the settings default instead.
        /// </summary>
        private string GetDefaultCurrency()
        {
            return _createAccountPropertiesStorage.Currency != null && Currencies.Contains(_createAccountPropertiesStorage.Currency)
                ? _createAccountPropertiesStorage.Currency
                : _settings.DefaultDepositCurrency;
        }

        /// <summary>
        /// Goes through the Currency setter, so the detected value is saved and the command is
        /// refreshed like a user choice.
        /// </summary>
        private void OnDefaultCurrencyDetected(DetectDefaultCurrencyResult result)
        {
            Currency = result.Currency;
        }

        /// <summary>
        /// Saves every new value, so the next form built on the same storage starts from it in
        /// GetDefaultCurrency.
        /// </summary>
        protected virtual void OnCurrencyChanged(string latestValue)
        {
            _createAccountPropertiesStorage.Currency = latestValue;
            InvalidateCommands();
        }

        private void OnCreateAccountSucceeded(AccountCreatedArgs accountCreatedArgs)
        {
            if (_isBusyCreatingAccount == false)
            {
                return;
            }

            _isBusyCreatingAccount = false;
            // Stops the loader before login and navigation begin.
            _progressItem?.Stop();

            var credentials = accountCreatedArgs.Credentials;
            // Credentials from the controller are used at once for an automatic login, then
            // announced to listeners and analytics.
            _connectionManager.LoginToServer(credentials, AuthenticationMethod.Auto);
            _accountCreatedEventSource.Raise(new AccountCreatedEventArgs(credentials));
            RaiseAccountSwitchedEventSource(credentials);
            // Ends by setting the navigation back stack to the trade app view model.
            _navigationService.SetBackStack(typeof(TradeAppViewModel), new TradeAppViewModelParameters());
        }

        private void RaiseAccountSwitchedEventSource(ITraderCredentials credentials)
        {
            _analyticService.Track(new MobileAccountSwitchedAnalyticEvent(credentials));
        }

        protected abstract void OnCreateAccount();

        private Task ShowErrorMessage(string title, string description)
        {
            return _dialogService.ShowMessageBoxAsync(title, description, MobileStrings.OK, PublicCancellationToken.None);
        }

        /// <summary>
        /// Async void because it is an event handler; like the success handler, it does nothing
        /// unless this form started a request.
        /// </summary>
        private async void OnCreateAccountControllerFailed(string errorCode)
        {
            if (_isBusyCreatingAccount == false)
            {
                return;
            }

            _progressItem?.Stop();
            // Example: "CH_DEPOSIT_CURRENCY_INVALID" gives the exclamation title and the currency
            // message; any other code gives the plain title and the generic text from
            // _createAccountMessages.
            string title = errorCode == InvalidCurrencyErrorCode ? MobileStrings.Error_WithExclamationPoint : MobileStrings.Error;
            string message = errorCode == InvalidCurrencyErrorCode ? MobileStrings.CouldNotCreateAccountErrorCode2 : _createAccountMessages.CanNotCreateAccount;
            await ShowErrorMessage(title, message);
        }

        private void RaiseCanCreateAccountChanged()
        {
            CreateAccountCommand.RaiseCanExecuteChanged();
        }

        private void SetDefaultCurrency()
        {
            if (_createAccountPropertiesStorage.Currency == null)
            {
                _defaultCurrencyDetectingService.DetectDefaultCurrency(CancellationToken.None).OnSuccess(OnDefaultCurrencyDetected);
            }
        }

        /// <summary>
        /// Validation runs first, and with errors it returns before any loader or busy flag is set.
        /// </summary>
        private void CreateAccount()
        {
            RefreshErrors();
            if (HasErrors)
            {
                return;
            }

            // The flag is set before OnCreateAccount so that a result raised during that call is
            // still accepted by the handlers.
            _isBusyCreatingAccount = true;
            _progressItem = _fullScreenProgressService.DisplayLoader();

            OnCreateAccount();
        }

        private void InvalidateCommands()
        {
            CreateAccountCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Removes the same three handlers added in the constructor, so the controller stops
        /// calling into this instance.
        /// </summary>
        public override void Dispose()
        {
            _createAccountController.Succeeded -= OnCreateAccountSucceeded;
            _createAccountController.Failed -= OnCreateAccountControllerFailed;
            _createAccountController.IsReadyChanged -= RaiseCanCreateAccountChanged;

            AdvancedAccountSettingsViewModel.Dispose();
            CreateAccountCommand.Dispose();
            _progressItem?.Dispose();
            _currencyField.Dispose();
            base.Dispose();
        }
    }
}
