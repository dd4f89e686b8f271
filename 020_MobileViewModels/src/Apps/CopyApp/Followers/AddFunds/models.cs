/*
 * Drives a screen that moves an entered amount into a follower of a copied strategy, along with a
 * factory for the result popups and a provider of a follower's action-menu items.
 * AddFundsViewModel builds a follower provider from its parameter in InitializeAsync, then derives
 * equity, currency name and digits view models from that follower and selects its parent account
 * in the account selector. A different selected account, or any change in the follower repository,
 * looks up the follower of the same strategy on that account and refreshes the available funds.
 * The add command calls the funds management service, hands the result to the notification
 * factory, and on success tracks analytics and closes the screen. Dispose detaches every handler
 * and cancels the instance token, so async results that arrive later are dropped.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Application;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Extensions;
using Common.Domain.PopupNotifications;
using Common.Domain.Repositories.Collections.Filtering;
using Common.ViewModels.Formatting;
using Common.ViewModels.Threading;
using Common.ViewModels.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Repositories;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Analytic.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems;
using Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.Notifications;
using Mobile.ViewModels.Apps.CopyApp.Followers.AutoCloseFollowerScreen;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Controls.ActionMenu;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Copy;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using MvvmCross.Core.ViewModels;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds {
    // Add funds to follower.
    [Export(InstanceKind.PerDependency, "Copy", typeof(IAddFundsViewModel), typeof(AddFundsViewModel))]
    public class AddFundsViewModel : PageViewModel<AddFundsViewModelParameter>, IAddFundsViewModel, IFullScreenViewModel, INavigatableViewModel, IAnalyticIdProvider, IMvxViewModel, INotifyPropertyChanged, ITitleProvider, IViewModelWithValidation, IDisposable {
        /// <summary>
        /// Used only to log when the screen is opened without a follower.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AddFundsViewModel));

        /// <summary>
        /// Delegates to FilterAccounts. Until a follower with a strategy provider is loaded, every
        /// account passes. Once InitializeAsync raises RaiseFilterChanged, only accounts that
        /// follow the strategy remain.
        /// </summary>
        private readonly RepositoryItemsRelayFilter<ICIdTraderAccount> _accountsFilter;
        private readonly IAddFundsAmountValidator _addFundsAmountValidator;
        private readonly IAddFundsResultsNotificationFactory _addFundsResultsNotificationFactory;
        private readonly IAnalyticService _analyticService;
        private readonly IAutoCloseFollowerScreenServiceFactory _autoCloseFollowerScreenServiceFactory;
        /// <summary>
        /// Wraps the AvailableFunds of _availableFundsInfo. It does not track that field by itself
        /// and is recomputed only when RefreshAvailableFundsAsync calls Refresh.
        /// </summary>
        private readonly ICalculatedField<decimal?> _availableFunds;
        private readonly IAvailableFundsService _availableFundsService;
        private readonly ICalculatedField<string> _availableFundsStringField;
        private readonly IFactory<IFollower, IFollowerCurrencyDigitsValueSource> _followerCurrencyDigitsValueSourceFactory;
        private readonly IFactory<IFollower, IFollowerCurrencyNameValueSource> _followerCurrencyNameValueSourceFactory;
        private readonly IFollowerFormattedEquityValueSourceFactory _followerFormattedEquityValueSourceFactory;
        private readonly IFollowerFundsManagementService _followerFundsManagementService;
        private readonly IFollowerItemProviderFactory _followerItemProviderFactory;
        private readonly IFollowerRepository _followerRepository;
        /// <summary>
        /// Owned by this instance: created in the constructor and cancelled in Dispose. Its public
        /// token goes to every async service call, and IsCanceled is checked after each await.
        /// </summary>
        private readonly IPrivateCancellationToken _instanceCancellationToken;
        private readonly ICalculatedField<bool> _isWarningMessageVisibleField;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly INavigationService _navigationService;
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;
        private readonly IStrategyFollowerDetectionService _strategyFollowerDetectionService;
        private readonly IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> _strategyProviderTitleViewModelFactory;
        private ActionMenuLocation _actionMenuLocation;
        /// <summary>
        /// Starts at zero, so AddFundsCanExecute is false until a positive amount is entered.
        /// </summary>
        private decimal _amount = 0.00m;
        private IAutoCloseFollowerScreenService _autoCloseFollowerScreenService;
        /// <summary>
        /// Last result of the available funds service. It is null before the first fetch and after
        /// a failed one, and it stays unchanged while no account is selected.
        /// </summary>
        private AvailableFundsInfo _availableFundsInfo;
        private IValueSourceViewModel<int> _currencyDigitsViewModel;
        private IThreadSafeValueSourceViewModel<string> _currencyNameViewModel;
        private IFollowerFormattedEquityValueSource _followerFormattedEquityValueSource;
        /// <summary>
        /// Null until InitializeAsync runs. TryTakeFollowerFromSelectedAccount may later point it
        /// at another follower by assigning ItemId.
        /// </summary>
        private IRepositoryItemProvider<IFollower> _followerProvider;
        private IThreadSafeValueSourceViewModel<string> _formattedEquityViewModel;
        private IStrategyProviderTitleViewModel _strategyProviderTitleViewModel;

        // Constructor that initializes the AddFundsViewModel with required parameters.
        public AddFundsViewModel (IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> strategyProviderTitleViewModelFactory, IFollowerRepository followerRepository, IMobileRelayCommandFactory mobileRelayCommandFactory, IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory, IFollowerFormattedEquityValueSourceFactory followerFormattedEquityValueSourceFactory, IFactory<IFollower, IFollowerCurrencyNameValueSource> followerCurrencyNameValueSourceFactory, IMainThreadDispatcher mainThreadDispatcher, IAddFundsAmountValidator addFundsAmountValidator, IAddFundsResultsNotificationFactory addFundsResultsNotificationFactory, INavigationService navigationService, IFollowerFundsManagementService followerFundsManagementService, IFollowerItemProviderFactory followerItemProviderFactory, IAutoCloseFollowerScreenServiceFactory autoCloseFollowerScreenServiceFactory, IMoneyFormatter moneyFormatter, IPrivateCancellationTokenFactory privateCancellationTokenFactory, IFactory<IFollower, IFollowerCurrencyDigitsValueSource> followerCurrencyDigitsValueSourceFactory, IAvailableFundsService availableFundsService, IAccountSelectorViewModelFactory accountSelectorItemViewModelFactory, IAnalyticService analyticService, ISingleStatePopupNotificationFactory popupNotificationFactory, IStrategyFollowerDetectionService strategyFollowerDetectionService)
            : base(mainThreadDispatcher, privateCancellationTokenFactory) {
            _strategyProviderTitleViewModelFactory = strategyProviderTitleViewModelFactory;
            _followerRepository = followerRepository;
            _addFundsAmountValidator = addFundsAmountValidator;
            _addFundsResultsNotificationFactory = addFundsResultsNotificationFactory;
            _navigationService = navigationService;
            _followerFundsManagementService = followerFundsManagementService;
            _followerItemProviderFactory = followerItemProviderFactory;
            _autoCloseFollowerScreenServiceFactory = autoCloseFollowerScreenServiceFactory;
            _moneyFormatter = moneyFormatter;
            _followerCurrencyDigitsValueSourceFactory = followerCurrencyDigitsValueSourceFactory;
            _availableFundsService = availableFundsService;
            _analyticService = analyticService;
            _popupNotificationFactory = popupNotificationFactory;
            _strategyFollowerDetectionService = strategyFollowerDetectionService;
            _followerFormattedEquityValueSourceFactory = followerFormattedEquityValueSourceFactory;
            _followerCurrencyNameValueSourceFactory = followerCurrencyNameValueSourceFactory;
            // This token is separate from the one passed to the base class, so Dispose can cancel
            // this view model's own requests.
            _instanceCancellationToken = privateCancellationTokenFactory.Create();
            // The filter must exist before the account selector is created, because the selector
            // is built around it.
            _accountsFilter = new RepositoryItemsRelayFilter<ICIdTraderAccount>(FilterAccounts);
            AccountSelectorViewModel = accountSelectorItemViewModelFactory.Create(_accountsFilter);
            // Both a new account selection and a change in the repository's followers go through
            // the same handler. Each re-fetches available funds and re-resolves the follower.
            AccountSelectorViewModel.SelectedAccountChanged += TryTakeFollowerFromSelectedAccount;
            _followerRepository.Followers.Changed += TryTakeFollowerFromSelectedAccount;
            _isWarningMessageVisibleField = this.CreateCalculatedField(nameof(IsWarningMessageVisible), CalculateIsWarningMassageVisibility);
            // Reads _availableFundsInfo lazily. A null info yields a null AvailableFunds.
            _availableFunds = this.CreateCalculatedField<decimal>(nameof(AvailableFunds), () => _availableFundsInfo?.AvailableFunds);
            _availableFundsStringField = this.CreateCalculatedField(nameof(AvailableFundsString), CalculateAvailableFundsStringField);
            // Validation errors from this validator feed HasErrors, which AddFundsCanExecute
            // checks.
            SetValidator(_addFundsAmountValidator);
            OpenAmountTooltipCommand = mobileRelayCommandFactory.Create(() => addFundsResultsNotificationFactory.CreateAmountTooltipNotification().ShowWithLowestPriority(), null, true);
            // The command's availability depends on AddFundsCanExecute. It is re-evaluated when
            // the service's readiness or the validation errors change.
            AddFundsCommand = asyncMobileRelayCommandWithBusyFactory.Create(AddFunds, AddFundsCanExecute, false);
            _followerFundsManagementService.IsReadyChanged += RaiseAddCommandCanExecuteChanged;
        }

        /// <summary>
        /// Null when no account is selected. CalculateAvailableFundsStringField then returns an
        /// empty string.
        /// </summary>
        private string SelectedAccountDepositCurrency => AccountSelectorViewModel.SelectedAccount?.Account.DepositCurrency;

        // Gets CurrencyDigits value source view model.
        public IValueSourceViewModel<int> CurrencyDigitsViewModel {
            get => _currencyDigitsViewModel;
            private set => SetProperty(ref _currencyDigitsViewModel, value, nameof(CurrencyDigitsViewModel));
        }
        // Gets account selector view model.
        public IAccountSelectorViewModel AccountSelectorViewModel { get; }
        // Gets CurrencyName value source view model.
        public IThreadSafeValueSourceViewModel<string> CurrencyNameViewModel {
            get => _currencyNameViewModel;
            private set => SetProperty(ref _currencyNameViewModel, value, nameof(CurrencyNameViewModel));
        }
        // Gets current screen analytics ID.
        public override string AnalyticScreenId => "AddFunds";
        // Gets screen title.
        public override string Title => MobileStrings.Copy_AddFunds;
        // Gets available funds amount or null if unavailable.
        public decimal? AvailableFunds => _availableFunds.Value;
        // Gets or sets copied strategy title view model.
        public IStrategyProviderTitleViewModel StrategyProviderTitleViewModel {
            get => _strategyProviderTitleViewModel;
            private set {
                _strategyProviderTitleViewModel = value;
                RaisePropertyChanged(nameof(StrategyProviderTitleViewModel));
            }
        }
        // Gets or sets amount that needs to be added to follower.
        public decimal Amount {
            get => _amount;
            set {
                _amount = value;
                RaisePropertyChanged(nameof(Amount));
            }
        }
        // Gets AddFunds command.
        public IAsyncMobileRelayCommandWithBusy AddFundsCommand { get; }
        // Gets available funds string in account currency.
        public string AvailableFundsString => _availableFundsStringField.Value;
        // Gets Follower formatted equity view model.
        public IThreadSafeValueSourceViewModel<string> FormattedEquityViewModel {
            get => _formattedEquityViewModel;
            private set => SetProperty(ref _formattedEquityViewModel, value, nameof(FormattedEquityViewModel));
        }
        // Gets whether warning massage is visible.
        public bool IsWarningMessageVisible => _isWarningMessageVisibleField.Value;
        // Gets OpenAmountTooltip command.
        public IMobileCommand OpenAmountTooltipCommand { get; }

        /// <summary>
        /// Decides which accounts the selector offers. For example, with no follower loaded yet,
        /// every account returns true. With a loaded follower, an account is kept only if the
        /// detection service reports that the follower's strategy provider is followed from that
        /// account.
        /// </summary>
        private bool FilterAccounts (ICIdTraderAccount account) {
            IStrategyProvider strategyProvider = _followerProvider?.Item?.StrategyProvider;
            if (strategyProvider == null) {
                return true;
            }
            return _strategyFollowerDetectionService.IsStrategyIsFollowedFromAccount(strategyProvider, account);
        }

        /// <summary>
        /// Runs on every account selection and repository change. It starts the funds refresh
        /// without awaiting it, so the lookup below does not wait for the network. It returns early
        /// while either the strategy provider or the selected account is missing. When no follower
        /// of the strategy exists on the new account, the provider keeps its current follower.
        /// </summary>
        private void TryTakeFollowerFromSelectedAccount () {
            RefreshAvailableFundsAsync();
            IStrategyProvider strategyProvider = _followerProvider?.Item?.StrategyProvider;
            ICIdTraderAccount account = AccountSelectorViewModel.SelectedAccount?.Account;
            if (strategyProvider == null || account == null) {
                return;
            }
            IFollower follower = _strategyFollowerDetectionService.FindFollowerForStrategyProvider(strategyProvider, account);
            if (follower != null) {
                // Points the provider at the follower that copies the same strategy from the newly
                // selected account.
                _followerProvider.ItemId = follower.Id;
            }
        }

        // Opens ViewModel asynchronously.
        protected override async Task InitializeAsync (AddFundsViewModelParameter parameters, IPublicCancellationToken cancellationToken) {
            // Without a follower the method returns before base.InitializeAsync. _followerProvider
            // stays null, so the add command can never execute and the state is never built.
            if (parameters.Follower == null) {
                _logger.Error("Add Funds opened with Follower == null");
                return;
            }
            _followerProvider = _followerItemProviderFactory.Create(parameters.Follower.Id);
            // Re-runs the account filter now that a provider exists, so the selector narrows to
            // accounts that follow this strategy.
            _accountsFilter.RaiseFilterChanged();
            _followerProvider.ItemUpdatedOrReplaced += OnFollowerProviderItemUpdatedOrReplaced;
            _actionMenuLocation = parameters.ActionMenuLocation;
            // Handed this view model and the provider, with the setting
            // CloseIfFollowerAndStrategyProviderDetailsIsMissing. Dispose releases it.
            _autoCloseFollowerScreenService = _autoCloseFollowerScreenServiceFactory.Create(AutoCloseFollowerScreenSettings.CloseIfFollowerAndStrategyProviderDetailsIsMissing, this, _followerProvider);
            // Builds the state before fetching funds. The parent account is selected inside
            // TryCreateViewModelState, and RefreshAvailableFundsAsync reads whichever account is
            // selected.
            TryCreateViewModelState();
            // Awaited here so the funds for the selected account are known before base
            // initialization completes.
            await RefreshAvailableFundsAsync();
            await base.InitializeAsync(parameters, cancellationToken);
        }

        /// <summary>
        /// Fetches the available funds of the selected account by its TraderLogin and PlantId. It
        /// does nothing when no account is selected, so a previous figure remains.
        /// </summary>
        private async Task RefreshAvailableFundsAsync () {
            ICIdTraderAccount account = AccountSelectorViewModel.SelectedAccount?.Account;
            if (account == null) {
                return;
            }
            // The helper applied to the call may yield null. The null case is handled below.
            _availableFundsInfo = await _availableFundsService.GetAvailableFundsAsync(account.TraderLogin, account.PlantId, false, _instanceCancellationToken.PublicToken).HandleCancellationForNullable();
            // A cancelled instance token means the view model was disposed during the request.
            if (_instanceCancellationToken.IsCanceled) {
                return;
            }
            // A null result shows the generic error popup. The
            // fields are still refreshed, so AvailableFunds becomes null and AvailableFundsString
            // becomes empty instead of keeping an old figure.
            if (_availableFundsInfo == null) {
                ShowErrorNotification();
            }
            _availableFunds.Refresh();
            _availableFundsStringField.Refresh();
        }

        /// <summary>
        /// Shows a generic error popup with the lowest priority. It is used when available funds
        /// could not be fetched.
        /// </summary>
        private void ShowErrorNotification () {
            _popupNotificationFactory.CreateError(MobileStrings.Error_WithExclamationPoint, MobileStrings.AnErrorOccurredWeApologizeForTheInconvenience).ShowWithLowestPriority();
        }

        /// <summary>
        /// Rebuilds everything that depends on the current follower. It returns without change
        /// while the provider has no item. The equity source comes first, then the parent account
        /// is selected when ParentAccountParameters has a value, then the title, currency name and
        /// currency digits view models are created, and finally the warning flag is recomputed.
        /// AvailableFundsString is not refreshed here, so it picks up the new digits only on the
        /// next RefreshAvailableFundsAsync.
        /// </summary>
        private void TryCreateViewModelState () {
            if (_followerProvider?.Item == null) {
                return;
            }
            IFollower follower = _followerProvider.Item;
            CreateFollowerEquityValueSourceAndSubscribeToInvalidated(follower);
            if (follower.ParentAccountParameters.HasValue) {
                AccountSelectorViewModel.SetSelectedAccountByAccountParameters(follower.ParentAccountParameters.Value);
            }
            StrategyProviderTitleViewModel = _strategyProviderTitleViewModelFactory.Create(follower.StrategyProvider);
            CurrencyNameViewModel = _followerCurrencyNameValueSourceFactory.Create(follower).ToThreadSafeViewModel();
            CurrencyDigitsViewModel = _followerCurrencyDigitsValueSourceFactory.Create(follower).ToThreadSafeViewModel();
            _isWarningMessageVisibleField.Refresh();
        }

        /// <summary>
        /// Disposes the follower-dependent view models and sets them to null, so bindings never
        /// point at disposed sources. StrategyProviderTitleViewModel is not cleared and is simply
        /// replaced by the next TryCreateViewModelState.
        /// </summary>
        private void ClearViewModelState () {
            UnsubscribeAndDisposeFollowerEquityValueSource();
            CurrencyNameViewModel?.Dispose();
            CurrencyNameViewModel = null;
            CurrencyDigitsViewModel?.Dispose();
            CurrencyDigitsViewModel = null;
        }

        /// <summary>
        /// True only when a follower is loaded and its FollowerStatus is Started. Every other
        /// status, or no follower, hides the warning.
        /// </summary>
        private bool CalculateIsWarningMassageVisibility () {
            if (_followerProvider?.Item == null) {
                return false;
            }
            return _followerProvider.Item.FollowerStatus == FollowerStatus.Started;
        }

        /// <summary>
        /// All three inputs must be present, or the result is an empty string. For example, with a
        /// non-empty deposit currency, AvailableFunds of 1234.5 and a digits value of 2, the
        /// formatter receives (1234.5, that currency, 2).
        /// </summary>
        private string CalculateAvailableFundsStringField () {
            if (!string.IsNullOrEmpty(SelectedAccountDepositCurrency) && AvailableFunds.HasValue && CurrencyDigitsViewModel != null) {
                return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(AvailableFunds.Value, SelectedAccountDepositCurrency, CurrencyDigitsViewModel.Value);
            }
            return string.Empty;
        }

        /// <summary>
        /// Each condition must hold. For example, a loaded and ready follower with a ready service
        /// still cannot execute while Amount is 0, or while the validator reports an error.
        /// </summary>
        private bool AddFundsCanExecute () {
            return _followerProvider?.Item != null
                && _followerProvider.IsReady
                && _followerFundsManagementService.IsReady
                && Amount > decimal.Zero
                && !HasErrors;
        }

        /// <summary>
        /// The suppression scope covers the whole operation, including the final reset of Amount to
        /// zero.
        /// </summary>
        private async Task AddFunds () {
            using (_addFundsAmountValidator.CreateValidationSuppressionScope()) {
                // The follower is captured once before the await. The notification and analytics
                // then describe the follower the funds were sent to, even if the provider switches
                // meanwhile.
                IFollower follower = _followerProvider?.Item;
                // A null result from the cancellation helper is treated as UnspecifiedError, so
                // the notification factory always receives a value its switch handles.
                DepositInvestmentResult result = await _followerFundsManagementService.AddFundsAsync(follower, Amount, _instanceCancellationToken.PublicToken).HandleCancellationForValueTypeResult() ?? DepositInvestmentResult.UnspecifiedError;
                // The view model was disposed during the request, so neither a popup nor
                // navigation follows.
                if (_instanceCancellationToken.IsCanceled) {
                    return;
                }
                // Shown for every result, failures included. Only Success goes on to analytics and
                // closing.
                ShowAddFundsNotification(result, follower);
                if (result != DepositInvestmentResult.Success) {
                    return;
                }
                // Analytics and the notification both read Amount before it is reset to zero.
                SendAnalytics(follower, Amount);
                _navigationService.Close(this);
                Amount = decimal.Zero;
            }
        }

        /// <summary>
        /// Reads Amount at call time, which is still the submitted value because AddFunds resets it
        /// only afterwards. The currency falls back to an empty string when the name view model is
        /// missing or has no value. When the factory returns null, nothing is shown.
        /// </summary>
        private void ShowAddFundsNotification (DepositInvestmentResult depositResult, IFollower follower) {
            string strategyProviderName = follower.GetStrategyProviderName();
            string currencyName = CurrencyNameViewModel?.Value ?? string.Empty;
            _addFundsResultsNotificationFactory.CreateResultNotification(depositResult, strategyProviderName, currencyName, Amount)?.Show();
        }

        /// <summary>
        /// Tracking is skipped when the raw equity value is missing or the strategy provider has no
        /// details. The event takes the unformatted equity from RawValueSource, not the display
        /// string.
        /// </summary>
        private void SendAnalytics (IFollower follower, decimal amount) {
            IStrategyProvider strategyProvider = follower.StrategyProvider;
            IStrategyProviderDetails details = strategyProvider.Details;
            decimal? equity = _followerFormattedEquityValueSource?.RawValueSource.Value;
            if (!equity.HasValue || details == null) {
                return;
            }
            // The action menu location given at initialization is converted into the analytic
            // method recorded with the event.
            _analyticService.Track(new StrategyAddFundsEvent(strategyProvider.Id, details.CreationUtcTime, details.ProviderAllTimeTwroi, details.Leverage, details.DepositCurrency, details.IsLive, _actionMenuLocation.ToAnalyticMethod(), equity.Value, amount));
        }

        private void RaiseAddCommandCanExecuteChanged () {
            AddFundsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// A changed or replaced follower makes all derived view models stale, so they are torn
        /// down and rebuilt from the provider's current item.
        /// </summary>
        private void OnFollowerProviderItemUpdatedOrReplaced () {
            ClearViewModelState();
            TryCreateViewModelState();
        }

        // Handles OnErrorsChanged event.
        protected override void OnErrorsChanged () {
            // HasErrors is part of AddFundsCanExecute, so the command's availability is
            // re-evaluated whenever validation errors change.
            base.OnErrorsChanged();
            AddFundsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Keeps the raw value source for analytics and exposes a thread-safe wrapper of it for
        /// binding.
        /// </summary>
        private void CreateFollowerEquityValueSourceAndSubscribeToInvalidated (IFollower follower) {
            _followerFormattedEquityValueSource = _followerFormattedEquityValueSourceFactory.Create(follower);
            FormattedEquityViewModel = _followerFormattedEquityValueSource.ToThreadSafeViewModel();
        }

        /// <summary>
        /// Returns early when no source exists. The bound view model is cleared before the source
        /// is disposed.
        /// </summary>
        private void UnsubscribeAndDisposeFollowerEquityValueSource () {
            if (_followerFormattedEquityValueSource == null) {
                return;
            }
            FormattedEquityViewModel = null;
            _followerFormattedEquityValueSource?.Dispose();
            _followerFormattedEquityValueSource = null;
        }

        // Releases all resources which were used by AddFundsViewModel.
        public override void Dispose () {
            // Handlers are detached first, so no event can rebuild state while the instance is
            // being torn down.
            if (_followerProvider != null) {
                _followerProvider.ItemUpdatedOrReplaced -= OnFollowerProviderItemUpdatedOrReplaced;
            }
            _followerFundsManagementService.IsReadyChanged -= RaiseAddCommandCanExecuteChanged;
            AccountSelectorViewModel.SelectedAccountChanged -= TryTakeFollowerFromSelectedAccount;
            _followerRepository.Followers.Changed -= TryTakeFollowerFromSelectedAccount;
            // Cancelled before the state is cleared, so any pending funds request or deposit sees
            // IsCanceled and returns without touching disposed members.
            _instanceCancellationToken.Cancel();
            ClearViewModelState();
            CurrencyNameViewModel?.Dispose();
            AddFundsCommand.Dispose();
            OpenAmountTooltipCommand.Dispose();
            // Null when InitializeAsync returned early for a missing follower, hence the
            // null-conditional call.
            _autoCloseFollowerScreenService?.Dispose();
            _followerProvider?.Dispose();
            AccountSelectorViewModel.Dispose();
            base.Dispose();
        }
    }
    // Contains parameters for AddFundsViewModel.
    public class AddFundsViewModelParameter {
        public IFollower Follower { get; set; }
        /// <summary>
        /// Passed on to the add-funds analytics event.
        /// </summary>
        public ActionMenuLocation ActionMenuLocation { get; set; }
    }
}
namespace Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds.Notifications {
    // Creates add funds results notifications.
    [Export(InstanceKind.Single, "Copy", typeof(IAddFundsResultsNotificationFactory))]
    public class AddFundsResultsNotificationFactory : IAddFundsResultsNotificationFactory {
        private readonly ICurrentFrontendCredentialsProvider _currentFrontendCredentialsProvider;
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;

        // Constructor that initializes the AddFundsResultsNotificationFactory with required parameters.
        public AddFundsResultsNotificationFactory (ICurrentFrontendCredentialsProvider currentFrontendCredentialsProvider, ISingleStatePopupNotificationFactory popupNotificationFactory) {
            _currentFrontendCredentialsProvider = currentFrontendCredentialsProvider;
            _popupNotificationFactory = popupNotificationFactory;
        }
        // Creates add funds results notification for Follower.
        public IPopupNotification CreateResultNotification (DepositInvestmentResult depositInvestmentResult, string strategyProviderName, string depositCurrency, decimal amount) {
            ITraderCredentials currentUser = _currentFrontendCredentialsProvider.CurrentUser;
            if (currentUser == null) {
                return null;
            }
            // The current user's login is inserted into the success and not-enough-money messages.
            long currentUserLogin = currentUser.Login;
            switch (depositInvestmentResult) {
                case DepositInvestmentResult.Success:
                    return CreateFundsAddedNotification(strategyProviderName, depositCurrency, amount, currentUserLogin);
                case DepositInvestmentResult.NotEnoughMoney:
                    return CreateNotEnoughMoneyToAddFundsNotification(strategyProviderName, currentUserLogin);
                case DepositInvestmentResult.UnspecifiedError:
                    return CreateCantAddFundsNotification(strategyProviderName);
                default:
                    throw new ArgumentOutOfRangeException(nameof(depositInvestmentResult), depositInvestmentResult, null);
            }
        }
        // Creates AmountTooltip notification.
        public IPopupNotification CreateAmountTooltipNotification () {
            string title = MobileStrings.Info;
            string message = MobileStrings.Copy_AddFunds_AmountInfoMessage;
            return _popupNotificationFactory.CreateInformation(title, message);
        }

        private IPopupNotification CreateFundsAddedNotification (string strategyProviderName, string depositCurrency, decimal amount, long currentUserLogin) {
            string title = MobileStrings.Copy_AddFunds_FundsAdded;
            // The template receives amount, currency, login and strategy provider name as
            // arguments 0 to 3, in that order.
            string message = string.Format(MobileStrings.Copy_AddFunds_FundsAddedMessageTemplate, amount, depositCurrency, currentUserLogin, strategyProviderName);
            return _popupNotificationFactory.CreateSuccess(title, message);
        }

        private IPopupNotification CreateNotEnoughMoneyToAddFundsNotification (string strategyProviderName, long currentUserLogin) {
            string title = MobileStrings.Copy_AddFunds_FundsNotAdded;
            // Here the strategy provider name is argument 0 and the login is argument 1.
            string message = string.Format(MobileStrings.Copy_AddFunds_Failed_NotEnoughBalanceTemplate, strategyProviderName, currentUserLogin);
            return _popupNotificationFactory.CreateError(title, message);
        }

        private IPopupNotification CreateCantAddFundsNotification (string strategyProviderName) {
            string title = MobileStrings.Copy_AddFunds_FundsNotAdded;
            // Only the strategy provider name is inserted. This popup is also what a cancelled or
            // null deposit result produces, since AddFunds maps those to UnspecifiedError.
            string message = string.Format(MobileStrings.Copy_AddFunds_Failed_UnspecifiedErrorTemplate, strategyProviderName);
            return _popupNotificationFactory.CreateError(title, message);
        }
    }
}
namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu {
    // Creates ActionMenuItemsProvider for Follower.
    [Export(InstanceKind.PerDependency, "Copy", typeof(IFollowerActionMenuItemsProvider))]
    public class FollowerActionMenuItemsProvider : IFollowerActionMenuItemsProvider, IDisposable {
        // Constructor that initializes the FollowerActionMenuItemsProvider with required parameters.
        public FollowerActionMenuItemsProvider (IFollower follower, ActionMenuLocation actionMenuLocation, IFactory<IFollower, ActionMenuLocation, IAddFundsMenuItemViewModel> addFundsToFollowerCommandFactory, IFactory<IFollower, ActionMenuLocation, IRemoveFundsMenuItemViewModel> removeFundsFromFollowerCommandFactory, IFactory<IFollower, ActionMenuLocation, ISetEquityStopLossMenuItemViewModel> setEquityStopLossCommandFactory, IFactory<IFollower, IStopCopyingMenuItemViewModel> stopCopyingCommandFactory, IFactory<IFollower, IRestartCopyingMenuItemViewModel> restartCopyingCommandFactory) {
            // Five items in a fixed order: add funds, remove funds, set equity stop loss, stop
            // copying and restart copying. Only the first three receive the menu location.
            MenuItems = new IActionMenuItemViewModel[] {
                addFundsToFollowerCommandFactory.Create(follower, actionMenuLocation),
                removeFundsFromFollowerCommandFactory.Create(follower, actionMenuLocation),
                setEquityStopLossCommandFactory.Create(follower, actionMenuLocation),
                stopCopyingCommandFactory.Create(follower),
                restartCopyingCommandFactory.Create(follower)
            };
        }
        // Gets FollowerActionMenuItems.
        public IActionMenuItemViewModel[] MenuItems { get; }
        // Releases all resources which were used by FollowerActionMenuItemsProvider.
        public void Dispose () {
            // The provider owns the items it created, so disposing it disposes each of them.
            MenuItems.DisposeAll();
        }
    }
}
