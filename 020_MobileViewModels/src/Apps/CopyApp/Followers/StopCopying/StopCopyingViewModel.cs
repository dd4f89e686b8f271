/*
 * Backs the screen where a follower stops copying a strategy. It shows current equity, unrealized
 * performance and management fees, a ROI chart and the strategy provider title, warns when an
 * equity stop loss will be removed, and sends the stop request. InitializeAsync creates a follower
 * provider from the parameter's follower id and builds per-follower state: the equity source, the
 * title and the chart. It then refreshes the display fields, tracks an opened event and loads
 * fees. When the provider reports the follower updated or replaced, that state is torn down and
 * rebuilt and fees are reloaded. Dispose unsubscribes, cancels the instance token and disposes
 * what it created.
 */
#nullable enable
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.CId.Account;
using Common.Domain.Extensions;
using Common.Domain.PopupNotifications;
using Common.ViewModels.Formatting;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.CopyApp.Followers.AutoCloseFollowerScreen;
using Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying.Notifications;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Copy;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStopCopyingViewModel), typeof(StopCopyingViewModel))]
    public class StopCopyingViewModel : PageViewModel<StopCopyingViewModelParameter>, IStopCopyingViewModel, IAnalyticIdProvider
    {
        private readonly IAnalyticService _analyticService;
        private readonly IAutoCloseFollowerScreenServiceFactory _autoCloseFollowerScreenServiceFactory;
        private readonly IAvailableFundsService _availableFundsService;
        private readonly ICopyAccountsRepository _copyAccountsRepository;
        private readonly ICopyingManagementService _copyingManagementService;
        /// <summary>
        /// Display values are produced by calculator methods; UpdateFields or a targeted Refresh is
        /// called after their inputs change.
        /// </summary>
        private readonly ICalculatedField<string> _equityStringField;
        private readonly IFollowerEquityValueSourceFactory _followerEquityValueSourceFactory;
        private readonly IFollowerItemProviderFactory _followerItemProviderFactory;
        /// <summary>
        /// Separate from the page token passed to InitializeAsync and cancelled only in Dispose. It
        /// bounds the account wait, the funds request and the stop request.
        /// </summary>
        private readonly IPrivateCancellationToken _instanceCancellationToken;
        private readonly ICalculatedField<bool> _isWarningMessageDeactivateStopLossVisibleField;
        private readonly ICalculatedField<string> _managementFeeStringField;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly INavigationService _navigationService;
        private readonly ICalculatedField<string> _performanceFeeStringField;
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;
        private readonly IRoiChartViewModelFactory _roiChartViewModelFactory;
        private readonly IStopCopyingNotificationsFactory _stopCopyingNotificationsFactory;
        private readonly IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> _strategyProviderTitleViewModelFactory;
        private ICIdTraderAccount? _account;
        private IAutoCloseFollowerScreenService? _autoCloseFollowerScreenService;
        /// <summary>
        /// Set only by RefreshFeesAsync and read by both fee calculators; a null value renders both
        /// fees as empty.
        /// </summary>
        private AvailableFundsInfo? _availableFundsInfo;
        private IRoiChartViewModel? _chartViewModel;
        private IFollowerEquityValueSource? _followerEquityValueSource;
        private IRepositoryItemProvider<IFollower>? _followerProvider;
        private IStrategyProviderTitleViewModel? _strategyProviderTitleViewModel;

        public StopCopyingViewModel(
            IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> strategyProviderTitleViewModelFactory,
            IRoiChartViewModelFactory roiChartViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IFollowerEquityValueSourceFactory followerEquityValueSourceFactory,
            IStopCopyingNotificationsFactory stopCopyingNotificationsFactory,
            IFollowerItemProviderFactory followerItemProviderFactory,
            IAutoCloseFollowerScreenServiceFactory autoCloseFollowerScreenServiceFactory,
            INavigationService navigationService,
            IMoneyFormatter moneyFormatter,
            IAnalyticService analyticService,
            ICopyingManagementService copyingManagementService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ICopyAccountsRepository copyAccountsRepository,
            IAvailableFundsService availableFundsService,
            ISingleStatePopupNotificationFactory popupNotificationFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory)
        {
            _followerEquityValueSourceFactory = followerEquityValueSourceFactory;
            _stopCopyingNotificationsFactory = stopCopyingNotificationsFactory;
            _followerItemProviderFactory = followerItemProviderFactory;
            _autoCloseFollowerScreenServiceFactory = autoCloseFollowerScreenServiceFactory;
            _navigationService = navigationService;
            _moneyFormatter = moneyFormatter;
            _analyticService = analyticService;
            _copyingManagementService = copyingManagementService;
            _copyAccountsRepository = copyAccountsRepository;
            _availableFundsService = availableFundsService;
            _popupNotificationFactory = popupNotificationFactory;
            _strategyProviderTitleViewModelFactory = strategyProviderTitleViewModelFactory;
            _roiChartViewModelFactory = roiChartViewModelFactory;

            _instanceCancellationToken = privateCancellationTokenFactory.Create();

            // Each field pairs a public property name with the method that computes its value.
            _equityStringField = CalculatedFields.CreateCalculatedField<string>(this, nameof(EquityString), CalculateEquityString);
            _performanceFeeStringField = CalculatedFields.CreateCalculatedField<string>(this, nameof(PerformanceFeeString), CalculatePerformanceFeeString);
            _managementFeeStringField = CalculatedFields.CreateCalculatedField<string>(this, nameof(ManagementFeeString), CalculateManagementFeeString);
            _isWarningMessageDeactivateStopLossVisibleField = CalculatedFields.CreateCalculatedField<bool>(this, nameof(IsWarningMessageDeactivateStopLossVisible), CalculateWarningMessageDeactivateStopLossVisibility);

            OpenEquityTooltipCommand = mobileRelayCommandFactory.Create(
                () => { _stopCopyingNotificationsFactory.CreateEquityTooltipNotification().ShowWithLowestPriority(); });

            OpenManagementFeeTooltipCommand = mobileRelayCommandFactory.Create(
                () => { _stopCopyingNotificationsFactory.CreateManagementFeeTooltipNotification().ShowWithLowestPriority(); });

            OpenPerformanceFeeTooltipCommand = mobileRelayCommandFactory.Create(
                () => { _stopCopyingNotificationsFactory.CreatePerformanceFeeTooltipNotification().ShowWithLowestPriority(); });

            OpenWarningAboutDeactivateEquityStopLossTooltipCommand = mobileRelayCommandFactory.Create(
                () => { _stopCopyingNotificationsFactory.CreateDeactivateEquityStopLossTooltipNotification().ShowWithLowestPriority(); });

            // The command runs only while CanExecuteStopCopying holds; UpdateFields and follower
            // changes re-query it.
            StopCopyingCommand = asyncMobileRelayCommandFactory.Create(
                () => StopCopying().HandleCancellation(),
                CanExecuteStopCopying);
        }

        public string EquityString => _equityStringField.Value;

        public string PerformanceFeeString => _performanceFeeStringField.Value;

        public string ManagementFeeString => _managementFeeStringField.Value;

        public bool IsWarningMessageDeactivateStopLossVisible => _isWarningMessageDeactivateStopLossVisibleField.Value;

        public IMobileCommand OpenEquityTooltipCommand { get; }

        public IMobileCommand OpenPerformanceFeeTooltipCommand { get; }

        public IMobileCommand OpenManagementFeeTooltipCommand { get; }

        public IAsyncMobileCommand StopCopyingCommand { get; }

        public IMobileCommand OpenWarningAboutDeactivateEquityStopLossTooltipCommand { get; }

        public override string AnalyticScreenId => "StopCopying";

        public override string Title =>  MobileStrings.Stop_Copying;

        /// <summary>
        /// Raising the change lets the view rebind when the chart is rebuilt or cleared.
        /// </summary>
        public IRoiChartViewModel? ChartViewModel
        {
            get => _chartViewModel;
            private set
            {
                _chartViewModel = value;

                RaisePropertyChanged();
            }
        }

        public IStrategyProviderTitleViewModel? StrategyProviderTitleViewModel
        {
            get => _strategyProviderTitleViewModel;
            private set
            {
                _strategyProviderTitleViewModel = value;

                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Called after the follower, equity source or funds change, so every displayed value and
        /// the stop button reflect the same state.
        /// </summary>
        private void UpdateFields()
        {
            _managementFeeStringField.Refresh();
            _performanceFeeStringField.Refresh();
            _equityStringField.Refresh();
            _isWarningMessageDeactivateStopLossVisibleField.Refresh();
            StopCopyingCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The provider must exist before the auto-close service and the state build, because both
        /// read it. Fees are awaited before the base initialization runs.
        /// </summary>
        protected override async Task InitializeAsync(StopCopyingViewModelParameter parameters, IPublicCancellationToken cancellationToken)
        {
            // The provider's Item may still be null here, which is why every reader below checks
            // it.
            _followerProvider = _followerItemProviderFactory.Create(parameters.Follower.Id);
            _followerProvider.ItemUpdatedOrReplaced += OnFollowerProviderItemUpdatedOrReplaced;

            _autoCloseFollowerScreenService
                = _autoCloseFollowerScreenServiceFactory.Create(
                    AutoCloseFollowerScreenSettings.CloseIfFollowerAndStrategyProviderDetailsIsMissing,
                    this,
                    _followerProvider);

            // Does nothing if the follower has not loaded yet; the provider's update event
            // rebuilds the state later.
            TryCreateViewModelState();

            UpdateFields();

            SendAnalytics();

            await RefreshFeesAsync();

            await base.InitializeAsync(parameters, cancellationToken);
        }

        private bool CalculateWarningMessageDeactivateStopLossVisibility()
        {
            if (_followerProvider?.Item is null)
                return false;

            // Example: a null threshold counts as 0 and hides the warning, 0 hides it, and 150
            // shows it.
            return (_followerProvider.Item.EquityStopLossThreshold ?? 0m) > 0m;
        }

        /// <summary>
        /// Runs once per initialization, not on later follower updates, and is skipped while no
        /// follower is loaded.
        /// </summary>
        private void SendAnalytics()
        {
            if (_followerProvider?.Item is null)
                return;

            IStrategyProvider strategyProvider = _followerProvider.Item.StrategyProvider;

            IStrategyProviderDetails strategyProviderDetails = strategyProvider.Details.NotNull();

            _analyticService.Track(
                new StopCopyingOpenedEvent(
                    strategyProvider.Id,
                    strategyProviderDetails.CreationUtcTime,
                    strategyProviderDetails.ProviderAllTimeTwroi,
                    strategyProviderDetails.Leverage,
                    strategyProviderDetails.DepositCurrency,
                    strategyProviderDetails.IsLive));
        }

        /// <summary>
        /// Creates a fresh equity source, title and chart for the current follower. It returns
        /// early when none is loaded, leaving those pieces unset and their strings empty.
        /// </summary>
        private void TryCreateViewModelState()
        {
            if (_followerProvider?.Item is null)
                return;

            IFollower follower = _followerProvider.Item;

            CreateFollowerEquityValueSourceAndSubscribeToInvalidated(follower);

            StrategyProviderTitleViewModel = _strategyProviderTitleViewModelFactory.Create(follower.StrategyProvider);
            ChartViewModel = _roiChartViewModelFactory.CreateFollowerRoiChartViewModel(follower);

            UpdateFields();
        }

        /// <summary>
        /// Fees load only for a follower whose status is Started; otherwise the method returns and
        /// keeps any earlier funds result. The flow is: wait for the account repository, find the
        /// follower's trader account, request funds including unrealized sub-account fees, then
        /// refresh both fee fields. If no account matches, nothing is requested or refreshed.
        /// </summary>
        private async Task RefreshFeesAsync()
        {
            if (_followerProvider?.Item?.FollowerStatus != FollowerStatus.Started)
                return;

            _account = await GetCIdAccount();

            if (_account is not null)
            {
                _availableFundsInfo = await _availableFundsService
                    .GetAvailableFundsAsync(_account.TraderLogin, _account.PlantId, returnUnrealizedFeesForSubAccount: true, _instanceCancellationToken.PublicToken).HandleCancellationForNullable();
                // A cancelled instance token means the view model was disposed during the request.
                if (_instanceCancellationToken.IsCanceled)
                {
                    return;
                }
             

                // A null result shows the generic error popup, and the refreshes below then render
                // both fees as empty.
                if (_availableFundsInfo == null)
                {
                     ShowErrorNotification();
                }

                // Refreshed after the assignment so the fee strings read the new funds.
                _performanceFeeStringField.Refresh();
                _managementFeeStringField.Refresh();
            }
        }

        private void ShowErrorNotification()
        {
            _popupNotificationFactory.CreateError(MobileStrings.Error_WithExclamationPoint, MobileStrings.AnErrorOccurredWeApologizeForTheInconvenience)
                .ShowWithLowestPriority();
        }

        /// <summary>
        /// Disposes only the equity source and the chart; the title view model stays until
        /// TryCreateViewModelState replaces it.
        /// </summary>
        private void ClearViewModelState()
        {
            UnsubscribeAndDisposeFollowerEquityValueSource();

            ChartViewModel?.Dispose();
            ChartViewModel = null;
        }

        /// <summary>
        /// Stopping needs both a loaded follower and a ready provider.
        /// </summary>
        private bool CanExecuteStopCopying()
        {
            return _followerProvider?.Item is not null &&
                   _followerProvider.IsReady;
        }

        /// <summary>
        /// Example: a fee of 12.5 with currency USD and 2 digits is passed to the formatter, while
        /// a null fee or missing funds gives empty text.
        /// </summary>
        private string CalculateManagementFeeString()
        {
            if (_availableFundsInfo?.UnrealizedManagementFee is null)
                return string.Empty;

            return FormatFee(_availableFundsInfo!.UnrealizedManagementFee.Value);
        }

        private string CalculatePerformanceFeeString()
        {
            if (_availableFundsInfo?.UnrealizedPerformanceFee is null)
                return string.Empty;

            return FormatFee(_availableFundsInfo!.UnrealizedPerformanceFee.Value);
        }

        /// <summary>
        /// Waits on the instance token for the repository to be ready, then matches an account to
        /// the follower. The result is null when no follower is loaded or no account matches.
        /// </summary>
        private async Task<ICIdTraderAccount?> GetCIdAccount()
        {
            await _copyAccountsRepository.ReadyAsync(_instanceCancellationToken.PublicToken);

            if (_followerProvider?.Item is null)
                return null;

            return _copyAccountsRepository.Accounts.FirstOrDefault(
                a => a.IsTraderAccountFor(_followerProvider.Item));
        }

        /// <summary>
        /// Repeats the account lookup; the result is null when there is no follower or no matching
        /// account.
        /// </summary>
        private string? GetStrategyProviderDepositCurrencyString()
        {
            if (_followerProvider?.Item is null)
                return null;

            return _copyAccountsRepository.Accounts.FirstOrDefault(
                a => a.IsTraderAccountFor(_followerProvider.Item))?.DepositCurrency;
        }

        /// <summary>
        /// Uses the same lookup as the currency; FormatFee and CalculateEquityString need both
        /// values.
        /// </summary>
        private int? GetDepositCurrencyDigits()
        {
            if (_followerProvider?.Item is null)
                return null;

            return _copyAccountsRepository.Accounts.FirstOrDefault(
                a => a.IsTraderAccountFor(_followerProvider.Item))?.DepositCurrencyDigits;
        }

        /// <summary>
        /// A known fee still formats as empty when the currency string or digits are missing.
        /// Example: 3.2 with EUR and 2 digits goes to the formatter with precision 2.
        /// </summary>
        private string FormatFee(decimal fee)
        {
            string? depositCurrencyString = GetStrategyProviderDepositCurrencyString();
            int? depositCurrencyDigits = GetDepositCurrencyDigits();

            if (!string.IsNullOrEmpty(depositCurrencyString) && depositCurrencyDigits.HasValue)
                return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(fee, depositCurrencyString!, depositCurrencyDigits.Value);

            return string.Empty;
        }

        /// <summary>
        /// Returns empty until currency data, an equity source and a non-null equity value are all
        /// present.
        /// </summary>
        private string CalculateEquityString()
        {
            string? depositCurrencyString = GetStrategyProviderDepositCurrencyString();
            int? depositCurrencyDigits = GetDepositCurrencyDigits();

            if (string.IsNullOrEmpty(depositCurrencyString) ||
                depositCurrencyDigits is null ||
                _followerEquityValueSource is null ||
                _followerEquityValueSource.Value is null)
            {
                return string.Empty;
            }

            decimal equity = _followerEquityValueSource.Value.Value;

            return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(equity, depositCurrencyString!, depositCurrencyDigits.Value);
        }

        /// <summary>
        /// Subscribing here means only the equity string refreshes when the source invalidates, not
        /// the other fields.
        /// </summary>
        private void CreateFollowerEquityValueSourceAndSubscribeToInvalidated(IFollower follower)
        {
            _followerEquityValueSource = _followerEquityValueSourceFactory.Create(follower);
            _followerEquityValueSource.Invalidated += OnFollowerEquityValueSourceInvalidated;
        }

        private void OnFollowerEquityValueSourceInvalidated()
        {
            _equityStringField.Refresh();
        }

        /// <summary>
        /// Clearing first unsubscribes the old equity source before a new one is made.
        /// RefreshFeesAsync is not awaited, so the fee strings update later, once the request
        /// completes.
        /// </summary>
        private void OnFollowerProviderItemUpdatedOrReplaced()
        {
            ClearViewModelState();
            TryCreateViewModelState();
            RefreshFeesAsync();
            UpdateFields();
            StopCopyingCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Does nothing without a provider. On success the result popup is shown and the screen
        /// closes through the navigation service; on failure the screen stays open with an error
        /// popup.
        /// </summary>
        private async Task StopCopying()
        {
            if (_followerProvider is null)
                return;

            IFollower? follower = _followerProvider?.Item;
             bool isCopyingStoppedSuccessfully = await _copyingManagementService.StopCopyingAsync(follower, _instanceCancellationToken.PublicToken);

            _stopCopyingNotificationsFactory.CreateResultNotification(
                isCopyingStoppedSuccessfully,
                follower.GetStrategyProviderName()).Show();

            if (isCopyingStoppedSuccessfully)
                _navigationService.Close(this);
        }

        /// <summary>
        /// Unsubscribing before disposal stops a late invalidation from refreshing the equity
        /// string. The field still refers to the disposed source until TryCreateViewModelState
        /// replaces it.
        /// </summary>
        private void UnsubscribeAndDisposeFollowerEquityValueSource()
        {
            if (_followerEquityValueSource is null)
                return;

            _followerEquityValueSource.Invalidated -= OnFollowerEquityValueSourceInvalidated;
            _followerEquityValueSource.Dispose();
        }

        /// <summary>
        /// Unsubscribing from the provider first prevents a rebuild during teardown. The provider
        /// is disposed last, after the auto-close service that was given it.
        /// </summary>
        public override void Dispose()
        {
            if (_followerProvider is not null)
                _followerProvider.ItemUpdatedOrReplaced -= OnFollowerProviderItemUpdatedOrReplaced;

            _isWarningMessageDeactivateStopLossVisibleField.DisposeIfDisposable();

            ClearViewModelState();

            // Pending account waits, funds requests and stop requests use this token and observe
            // the cancellation.
            _instanceCancellationToken.Cancel();

            OpenEquityTooltipCommand.Dispose();
            OpenManagementFeeTooltipCommand.Dispose();
            OpenPerformanceFeeTooltipCommand.Dispose();
            OpenWarningAboutDeactivateEquityStopLossTooltipCommand.Dispose();
            StopCopyingCommand.Dispose();

            _autoCloseFollowerScreenService?.Dispose();
            _followerProvider?.Dispose();

            base.Dispose();
        }
    }
}
