/*
 * Runs the page where a follower picks a trader account and an amount to start copying a strategy
 * provider, which is loaded by the id in the page parameters. The constructor links Amount to a
 * shared amount value source in both directions and builds the account selector, its account
 * filter, the start command and the calculated fields. InitializeAsync puts the provider into the
 * shared strategy context and then creates the min-investment source, the can-start validator and
 * the inner view models, in that order, because the later ones take the earlier ones as inputs.
 * When the provider item is replaced, these three are disposed and rebuilt in the same order. Each
 * change of selected account fetches available funds, refreshes the dependent fields and raises
 * Amount, so that the Amount rules of the validator are checked again.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Threading;
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.CId.Account.Copy.FollowEntry;
using Common.Domain.Extensions;
using Common.Domain.PopupNotifications;
using Common.ViewModels.Formatting;
using Common.ViewModels.Threading;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Notifications;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Services.Copy;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;
using Common.ViewModels.Validation;
using IStrategyProviderTitleViewModel = Mobile.ViewModels.Apps.CopyApp.RoiChart.IStrategyProviderTitleViewModel;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;
    /// <summary>
    /// Exported under both the interface and the concrete type; PerDependency gives each resolution
    /// its own instance, so everything created here is released by Dispose.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStartCopyingViewModel), typeof(StartCopyingViewModel))]
    public class StartCopyingViewModel : PageViewModel<StartCopyingViewModelParameters>, IStartCopyingViewModel
    {
        #region CONSTANTS

        public override string AnalyticScreenId { get; } = "StartCopying";
        public override string Title { get; } = LocalizedStrings.StartCopying;

        #endregion

        #region fields

        private readonly IStartCopyingFeesViewModelFactory _startCopyingFeesViewModelFactory;
        private readonly IFactory<ICanStartCopyValidator, IStartCopyingWarningsViewModel> _startCopyingWarningsViewModelFactory;
        private readonly IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> _strategyProviderTitleViewModelFactory;
        private readonly IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory _minInvestmentValueSourceFactory;
        private readonly IFactory<IStrategyProvider, ISelectedAccountProvider, ICanStartCopyValidator> _canStartCopyValidatorFactory;
        private readonly IStrategyProviderItemProviderFactory _strategyProviderItemProviderFactory;
        private readonly IAnalyticService _analyticService;
        private readonly IAvailableFundsService _availableFundsService;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;
        private readonly IBuildConfiguration _buildConfiguration;
        /// <summary>
        /// Backing store for Amount: its change callback pushes each new value into
        /// _amountVariableValueSource, which the start command reads.
        /// </summary>
        private readonly IMobileThreadSafeField<decimal> _amountField;
        /// <summary>
        /// Shared amount source handed to the start command; its Invalidated event copies its value
        /// back into Amount (see OnAmountVariableValueInvalidated).
        /// </summary>
        private readonly IAmountVariableValueSource _amountVariableValueSource;
        private readonly IParentAccountsPlantsRepository _parentAccountsPlantsRepository;
        /// <summary>
        /// Separate from the token passed to InitializeAsync; used for fund lookups started by
        /// later account changes.
        /// </summary>
        private readonly IPrivateCancellationToken _instanceCancellationToken;
        private readonly ICalculatedField<decimal?> _minInvestmentInAccountCurrencyField;
        private readonly ICalculatedField<decimal?> _availableFunds;
        private readonly ICalculatedField<string> _availableFundsFormattedField;
        private readonly IStartCopyingAccountFilter _startCopyingAccountFilter;
        private readonly ICalculatedField<int> _assetDigits;
        /// <summary>
        /// Holds the current strategy provider; the account filter and start command get it while
        /// it is still empty, and InitializeAsync and OnStrategyProviderItemReplaced fill it.
        /// </summary>
        private readonly IStrategyContext _strategyContext;

        /// <summary>
        /// Result of the last fund lookup: null before any lookup and after the service returns
        /// null; a cancelled lookup leaves the previous result in place.
        /// </summary>
        private AvailableFundsInfo _availableFundsInfo;
        /// <summary>
        /// These three are rebuilt for each strategy item and stay null until InitializeAsync runs
        /// with a non-null provider.
        /// </summary>
        private IMinInvestmentInCurrentTraderAccountCurrencyValueSource _minInvestmentValueSource;
        private ICanStartCopyValidator _canStartCopyValidator;
        private IRepositoryItemProvider<IStrategyProvider> _strategyItemProvider;

        #endregion

        #region properties

        /// <summary>
        /// Falls back to 2 digits while no account is selected (see _assetDigits).
        /// </summary>
        public int AssetDigits => _assetDigits.Value;
        public decimal Amount
        {
            get => _amountField.Get();
            set => _amountField.Set(value);
        }
        public decimal? AvailableFunds => _availableFunds.Value;

        public string AvailableFundsFormatted => _availableFundsFormattedField.Value;

        public decimal? MinInvestmentInAccountCurrency => _minInvestmentInAccountCurrencyField.Value;

        public IStartCopyingFeesViewModel FeesViewModel { get; private set; }
        public IStartCopyingWarningsViewModel WarningsViewModel { get; private set; }
        public IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; private set; }
        public IMobileCommand StartCopyingCommand { get; }
        public IMobileCommand ShowAmountInfoCommand { get; }
        public IAccountSelectorViewModel AccountSelectorViewModel { get; }
        public INavigationCommand ManageAccountsCommand { get; }
        /// <summary>
        /// Read straight from the selector, not through a calculated field, so
        /// UpdateSelectedAccountRelatedData raises its change itself.
        /// </summary>
        public string SelectedAccountDepositCurrency => AccountSelectorViewModel.SelectedAccountDepositAssetNameValueSource.Value;

        #endregion

        #region initialization

        /// <summary>
        /// The base starts with EmptyValidator and SetValidator swaps in the real one. Order
        /// matters: the filter needs the repository and the context, the selector needs the filter,
        /// _assetDigits reads the selector, and SelectedAccountChanged is subscribed last so its
        /// handler never meets an unset field.
        /// </summary>
        public StartCopyingViewModel(
            IStrategyProviderItemProviderFactory strategyProviderItemProviderFactory,
            IFactory<IAmountVariableValueSource> amountVariableValueSourceFactory,
            IStartCopyingFeesViewModelFactory startCopyingFeesViewModelFactory,
            IFactory<ICanStartCopyValidator, IStartCopyingWarningsViewModel> startCopyingWarningsViewModelFactory,
            IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> strategyProviderTitleViewModelFactory,
            INavigationCommandFactory navigationCommandFactory,
            IStartCopyingCommandFactory startCopyingCommandFactory,
            IElronexBuildConfiguration configuration,
            IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory minInvestmentValueSourceFactory,
            IFactory<IStrategyProvider, ISelectedAccountProvider, ICanStartCopyValidator> canStartCopyValidatorFactory,
            IStartCopyingViewModelValidator startCopyingViewModelValidator,
            IStartCopyingNotificationsFactory startCopyingNotificationsFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IAnalyticService analyticService,
            IAvailableFundsService availableFundsService,
            IAccountSelectorViewModelFactory accountSelectorItemViewModelFactory,
            IFactory<IParentAccountsPlantsRepository> parentAccountsPlantsRepositoryFactory,
            IFactory<IParentAccountsPlantsRepository, IStrategyContext, IStartCopyingAccountFilter> startCopyingAccountFilterFactory,
            IStrategyContextFactory strategyContextFactory,
            IMoneyFormatter moneyFormatter,
            ISingleStatePopupNotificationFactory popupNotificationFactory,
            IBuildConfiguration buildConfiguration
        ) : base(mainThreadDispatcher, privateCancellationTokenFactory, EmptyValidator.Instance, ValidationMode.OnExactPropertyChanged)
        {
            _strategyProviderItemProviderFactory = strategyProviderItemProviderFactory;
            _startCopyingFeesViewModelFactory = startCopyingFeesViewModelFactory;
            _startCopyingWarningsViewModelFactory = startCopyingWarningsViewModelFactory;
            _strategyProviderTitleViewModelFactory = strategyProviderTitleViewModelFactory;
            _minInvestmentValueSourceFactory = minInvestmentValueSourceFactory;
            _canStartCopyValidatorFactory = canStartCopyValidatorFactory;
            _analyticService = analyticService;
            _availableFundsService = availableFundsService;
            _moneyFormatter = moneyFormatter;
            _popupNotificationFactory = popupNotificationFactory;
            _buildConfiguration = buildConfiguration;
            _parentAccountsPlantsRepository = parentAccountsPlantsRepositoryFactory.Create();
            _instanceCancellationToken = privateCancellationTokenFactory.Create();
            _amountVariableValueSource = amountVariableValueSourceFactory.Create();
            // Starts at 0; the validator treats a zero Amount as not entered, so its minimum and
            // funds rules stay quiet on a fresh page.
            _amountField = MobileThreadSafeFields.CreateMutable(
                this, 0.00M, value => { _amountVariableValueSource.SetValue(value); }
            );
            // The null-conditional is needed because the source exists only after
            // CreateMinInvestmentValueSource; until then this yields null.
            _minInvestmentInAccountCurrencyField =
                CalculatedFields.CreateCalculatedField(
                    this,
                    nameof(MinInvestmentInAccountCurrency),
                    () => _minInvestmentValueSource?.Value
                );
            _strategyContext = strategyContextFactory.Create();

            SetValidator(startCopyingViewModelValidator);

            // Elronex broker builds open their own manage-accounts page; other builds open the
            // general one.
            ManageAccountsCommand = navigationCommandFactory.Create(configuration.IsElronexBroker ? typeof(ElronexManageAccountsViewModel) : typeof(ManageAccountsViewModel), null);
            ShowAmountInfoCommand = mobileRelayCommandFactory.Create(
                () => startCopyingNotificationsFactory
                      .CreateAmountTooltipNotification()
                      .ShowWithLowestPriority()
            );

            // When the shared source changes from elsewhere, its value is copied into Amount,
            // whose callback writes it back to the source.
            _amountVariableValueSource.Invalidated += OnAmountVariableValueInvalidated;
            _startCopyingAccountFilter = startCopyingAccountFilterFactory.Create(
                _parentAccountsPlantsRepository,
                _strategyContext
            );
            AccountSelectorViewModel = accountSelectorItemViewModelFactory.Create(_startCopyingAccountFilter);

            StartCopyingCommand = startCopyingCommandFactory.Create(
                _strategyContext,
                _amountVariableValueSource,
                startCopyingViewModelValidator,
                this
            );
            // 2 is both the initial value and the fallback when no account is selected, so
            // formatting and the minimum-unit fallback in the validator use 2 digits by default.
            _assetDigits = CalculatedFields.CreateCalculatedField(
                this,
                nameof(AssetDigits),
                () => AccountSelectorViewModel.SelectedAccount?.Account.DepositCurrencyDigits ?? 2,
                2
            );

            _availableFunds = CalculatedFields.CreateCalculatedField(
                this,
                nameof(AvailableFunds),
                () => _availableFundsInfo?.AvailableFunds
            );

            // Reads AvailableFunds, SelectedAccountDepositCurrency and AssetDigits, so it is
            // refreshed after those in SetAvailableFundsAsync.
            _availableFundsFormattedField =
                CalculatedFields.CreateCalculatedField(
                    this,
                    nameof(AvailableFundsFormatted),
                    CalculateAvailableFundsString
                );

            AccountSelectorViewModel.SelectedAccountChanged += OnSelectedAccountChanged;
        }

        /// <summary>
        /// async void because it is an event handler; the raiser does not wait for the fund lookup
        /// to finish.
        /// </summary>
        private async void OnSelectedAccountChanged()
        {
            await UpdateSelectedAccountRelatedData();
        }

        /// <summary>
        /// Funds are fetched first; the currency change and digit refresh follow once the lookup
        /// has finished, or has been skipped when no account is selected.
        /// </summary>
        private async Task UpdateSelectedAccountRelatedData()
        {
            await SetAvailableFundsIfNeeded();

            RaisePropertyChanged(nameof(SelectedAccountDepositCurrency));
            _assetDigits.Refresh();
        }

        /// <summary>
        /// With no selected account nothing is fetched and the previous funds info stays.
        /// </summary>
        private async Task SetAvailableFundsIfNeeded()
        {
            ICIdTraderAccount account = AccountSelectorViewModel.SelectedAccount?.Account;
            if (account == null)
            {
                return;
            }

            // Uses the instance token, not the one from InitializeAsync, so lookups from later
            // account changes are not tied to initialization.
            await SetAvailableFundsAsync(account.TraderLogin, account.PlantId, _instanceCancellationToken.PublicToken);
        }

        protected override async Task InitializeAsync(StartCopyingViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            _strategyItemProvider = _strategyProviderItemProviderFactory.Create(parameters.StrategyProviderId);
            _strategyItemProvider.ItemReplaced += OnStrategyProviderItemReplaced;
            // Must be set before the three Create calls, since each returns early while the
            // context value is null.
            _strategyContext.Value = _strategyItemProvider.Item;

            CreateMinInvestmentValueSource();
            CreateCanStartCopyValidator();
            CreateInnerViewModels();

            SendAnalytics();
            // Waits for the parent accounts plants repository, which the account filter was built
            // over, before the selected account and its funds are read.
            await _parentAccountsPlantsRepository.ReadyAsync(cancellationToken);
            await UpdateSelectedAccountRelatedData();
            // The base initialization runs last, after the strategy objects and funds data are in
            // place.
            await base.InitializeAsync(parameters, cancellationToken);
        }

        private async Task SetAvailableFundsAsync(long traderLogin, string plantId, IPublicCancellationToken cancellationToken)
        {
            try
            {
                // The assignment happens only on success; on cancellation _availableFundsInfo
                // keeps its earlier value.
                _availableFundsInfo = await _availableFundsService.GetAvailableFundsAsync(traderLogin, plantId, false, cancellationToken);
            }
            catch (OperationCanceledException)
            {
                // Cancelled: return without any refresh, so the page keeps showing the previous
                // funds.
                return;
            }

            // A null result shows an error popup but still falls through, so AvailableFunds
            // becomes null, the formatted text becomes empty and the validator skips its funds
            // rules.
            if (_availableFundsInfo == null)
            {
                ShowErrorNotification();
            }

            _assetDigits.Refresh();
            _availableFunds.Refresh();
            _availableFundsFormattedField.Refresh();
            // The Amount rules depend on AvailableFunds, so raising Amount has them checked
            // against the new funds.
            RaisePropertyChanged(nameof(Amount));
        }

        private void ShowErrorNotification()
        {
            ISingleStatePopupNotification notification = _popupNotificationFactory.CreateError(
                LocalizedStrings.Error_WithExclamationPoint,
                LocalizedStrings.AnErrorOccurredWeApologizeForTheInconvenience
            );
            notification.ShowWithLowestPriority();
        }

        private void SendAnalytics()
        {
            // With no provider or no details, no opened event is sent.
            if (_strategyContext.Value?.Details == null)
            {
                return;
            }

            _analyticService.Track(
                new StartCopyingOpenedEvent(
                    _strategyContext.Value.Id,
                    _strategyContext.Value.Details.CreationUtcTime,
                    _strategyContext.Value.Details.ProviderAllTimeTwroi,
                    _strategyContext.Value.Details.Leverage,
                    _strategyContext.Value.Details.DepositCurrency,
                    _strategyContext.Value.Details.IsLive
                )
            );
        }

        /// <summary>
        /// Tears down in the reverse order of creation, because the view models hold the
        /// min-investment source and the validator, and then rebuilds in the same order as
        /// InitializeAsync for the new item.
        /// </summary>
        private void OnStrategyProviderItemReplaced()
        {
            _strategyContext.Value = _strategyItemProvider.Item;

            DisposeViewModels();
            DisposeCanStartCopyValidator();
            DisposeMinInvestmentValueSource();

            CreateMinInvestmentValueSource();
            CreateCanStartCopyValidator();
            CreateInnerViewModels();
        }

        #endregion

        #region Available funds

        /// <summary>
        /// Example: with currency empty or funds unknown the text is empty; otherwise the template
        /// receives the funds formatted with the currency and AssetDigits.
        /// </summary>
        private string CalculateAvailableFundsString()
        {
            if (string.IsNullOrEmpty(SelectedAccountDepositCurrency))
            {
                return string.Empty;
            }

            if (AvailableFunds is null)
            {
                return string.Empty;
            }

            return string.Format(
                LocalizedStrings.Copy_AddFunds_AvailableFundsTemplate,
                _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(AvailableFunds.Value, SelectedAccountDepositCurrency, AssetDigits)
            );
        }
        #endregion

        #region Min Investment

        /// <summary>
        /// The source takes the selector as its account input, so the minimum follows the selected
        /// account.
        /// </summary>
        private void CreateMinInvestmentValueSource()
        {
            if (_strategyContext.Value is null)
            {
                return;
            }

            // Subscribing lets each change of the source refresh the field and recheck Amount
            // against the new minimum.
            _minInvestmentValueSource = _minInvestmentValueSourceFactory.Create(_strategyContext.Value, AccountSelectorViewModel);
            _minInvestmentValueSource.Invalidated += OnMinInvestmentValueSourceInvalidated;

            _minInvestmentInAccountCurrencyField.Refresh();

            // The source is still created when details are missing; only the popup check is
            // skipped.
            if (_strategyContext.Value?.Details is null)
            {
                return;
            }

            // A missing minimum shows an information popup naming the product; the validator then
            // uses the smallest unit for the asset digits as the minimum.
            if (_strategyContext.Value.Details.MinInvestment == null)
            {
                _popupNotificationFactory.CreateInformation(
                        LocalizedStrings.MinInvestmentValueNotAvailable,
                        string.Format(
                            LocalizedStrings.MinInvestmentValueNotAvailable_WarningMessage,
                            _buildConfiguration.ProductName
                        )
                    )
                    .Show();
            }
        }

        private void OnMinInvestmentValueSourceInvalidated()
        {
            _minInvestmentInAccountCurrencyField.Refresh();
            // Raised so the minimum-amount rule runs against the new value.
            RaisePropertyChanged(nameof(Amount));
        }

        #endregion

        private void CreateCanStartCopyValidator()
        {
            if (_strategyContext.Value is null)
            {
                return;
            }

            // The selector is passed as the selected-account provider, so the can-start checks
            // follow the account choice.
            _canStartCopyValidator = _canStartCopyValidatorFactory.Create(_strategyContext.Value, AccountSelectorViewModel);
        }

        #region Inner view models

        /// <summary>
        /// Must run after the two Create calls above, since the fees view model takes
        /// _minInvestmentValueSource and the warnings view model takes _canStartCopyValidator.
        /// </summary>
        private void CreateInnerViewModels()
        {
            if (_strategyContext.Value is null)
            {
                return;
            }

            StrategyProviderTitleViewModel = _strategyProviderTitleViewModelFactory.Create(_strategyContext.Value);
            FeesViewModel = _startCopyingFeesViewModelFactory.Create(
                _strategyContext.Value,
                _minInvestmentValueSource,
                AccountSelectorViewModel.SelectedAccountDepositAssetNameValueSource,
                AccountSelectorViewModel.SelectedAccountDepositAssetDigitsValueSource
            );
            WarningsViewModel = _startCopyingWarningsViewModelFactory.Create(_canStartCopyValidator);
            // Adding the warnings view model as a validation child makes its validation part of
            // this page's validation; DisposeViewModels removes it again.
            AddChildrenForValidation(WarningsViewModel);

            RaisePropertyChanged(nameof(StrategyProviderTitleViewModel));
            RaisePropertyChanged(nameof(FeesViewModel));
            // The three properties have private setters and no change notification of their own,
            // so each is raised here after it is replaced.
            RaisePropertyChanged(nameof(WarningsViewModel));
        }

        #endregion

        #region disposal

        private void DisposeCanStartCopyValidator()
        {
            _canStartCopyValidator?.Dispose();
            _canStartCopyValidator = null;
        }

        private void DisposeMinInvestmentValueSource()
        {
            if (_minInvestmentValueSource != null)
            {
                // Unsubscribed before disposal so that a late invalidation cannot refresh the
                // field from a disposed source.
                _minInvestmentValueSource.Invalidated -= OnMinInvestmentValueSourceInvalidated;
            }
            _minInvestmentValueSource?.Dispose();
            _minInvestmentValueSource = null;
        }

        private void DisposeViewModels()
        {
            if (WarningsViewModel != null)
            {
                // Removed from validation before disposal so the page no longer validates a
                // disposed child.
                RemoveChildrenFromValidation(WarningsViewModel);
                WarningsViewModel?.Dispose();
                WarningsViewModel = null;
            }

            FeesViewModel?.Dispose();
            FeesViewModel = null;
        }

        /// <summary>
        /// Event handlers are detached first so nothing runs during teardown; per-strategy objects
        /// go before the shared selector, repository and filter, and the strategy context goes last
        /// because the filter and command were built over it. _strategyItemProvider is null if
        /// InitializeAsync never ran.
        /// </summary>
        public override void Dispose()
        {
            if (_strategyItemProvider != null)
            {
                _strategyItemProvider.ItemReplaced -= OnStrategyProviderItemReplaced;
            }

            AccountSelectorViewModel.SelectedAccountChanged -= OnSelectedAccountChanged;
            _amountVariableValueSource.Invalidated -= OnAmountVariableValueInvalidated;

            StartCopyingCommand.Dispose();
            ShowAmountInfoCommand.Dispose();

            DisposeViewModels();
            DisposeCanStartCopyValidator();
            DisposeMinInvestmentValueSource();

            _amountField.Dispose();
            _strategyItemProvider?.Dispose();
            AccountSelectorViewModel.Dispose();

            _parentAccountsPlantsRepository.Dispose();
            _startCopyingAccountFilter.Dispose();

            ManageAccountsCommand.Dispose();

            _strategyContext.Dispose();

            base.Dispose();
        }

        private void OnAmountVariableValueInvalidated()
        {
            Amount = _amountVariableValueSource.Value;
        }

        #endregion
    }
}
