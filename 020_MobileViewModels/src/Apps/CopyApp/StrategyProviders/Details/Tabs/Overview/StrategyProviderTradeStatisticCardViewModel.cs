/*
 * Drives a trade statistics card for the strategy provider held in the shared context.
 * RefreshStatistic computes a start date from the selected period and fetches aggregated
 * statistics from that date. It copies them, with the provider's deposit currency and digits, into
 * the child trade statistic view model. It runs on construction, on each update pushed through the
 * repository subscription, and after the user picks a new period in the single-choice dialog.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Statistic;
using Common.Domain.Time;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    [Export(InstanceKind.PerDependency, typeof(IStrategyProviderTradeStatisticCardViewModel))]
    public class StrategyProviderTradeStatisticCardViewModel
        : ViewModel, IStrategyProviderTradeStatisticCardViewModel
    {
        /// <summary>
        /// Every value of the period enum, offered as the dialog's choices.
        /// </summary>
        private static readonly TradeStatisticPeriod[]
            _expectedStatisticPeriods = EnumExtensions.GetValues<TradeStatisticPeriod>();

        private readonly IDisposable _statisticsUpdatesSubscription;
        private readonly IStrategyProviderContext _strategyProviderContext;
        private readonly IStrategyProviderStatisticRepository _strategyProviderStatisticRepository;
        private readonly ITimeService _timeService;
        private readonly IDialogService _dialogService;
        private TradeStatisticPeriod _statisticPeriod;
        /// <summary>
        /// Incremented at the start of each refresh; a run whose number no longer matches when its
        /// fetch returns discards its result.
        /// </summary>
        private int _refreshVersion;

        private readonly IPrivateCancellationToken _instanceCancellationToken;

        public StrategyProviderTradeStatisticCardViewModel(
            IStrategyProviderContext strategyProviderContext,
            IStrategyProviderStatisticRepository strategyProviderStatisticRepository,
            ICopyTradeStatisticViewModelFactory copyTradeStatisticViewModelFactory,
            ITimeService timeService,
            IDialogService dialogService,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _strategyProviderContext = strategyProviderContext;
            _strategyProviderStatisticRepository = strategyProviderStatisticRepository;
            _timeService = timeService;
            _dialogService = dialogService;
            _instanceCancellationToken = privateCancellationTokenFactory.Create();
            // One year is selected until the user picks another period.
            _statisticPeriod = TradeStatisticPeriod.OneYear;
            TradeStatisticViewModel = copyTradeStatisticViewModelFactory.Create();
            ChangeStatisticPeriodCommand = asyncMobileRelayCommandFactory.CreateSingularCommand(ChangeStatisticPeriod);
            // The subscription is tied to the provider instance current at construction; a later
            // replacement in the context is not resubscribed here.
            _statisticsUpdatesSubscription =
                _strategyProviderStatisticRepository.SubscribeToStatisticsUpdates(
                    _strategyProviderContext.StrategyProvider, RefreshStatistic);
            RefreshStatistic();
        }

        public ICopyTradeStatisticViewModel TradeStatisticViewModel { get; }
        public IMobileCommand ChangeStatisticPeriodCommand { get; }

        private async Task ChangeStatisticPeriod()
        {
            DialogResult<TradeStatisticPeriod> dialogResult =
                await _dialogService.ShowSingleChoiceItemsDialogAsync(
                    MobileStrings.Period,
                    _expectedStatisticPeriods,
                    _statisticPeriod,
                    period => period.ToDisplayName());

            // An unsuccessful dialog result leaves the period unchanged and starts no refresh.
            if (dialogResult.IsSuccess)
            {
                _statisticPeriod = dialogResult.Value;
                RefreshStatistic();
            }
        }

        /// <summary>
        /// Async void, so callers never observe completion. Overlapping runs are not serialised;
        /// only the most recently started one sets the displayed values.
        /// </summary>
        private async void RefreshStatistic()
        {
            // The counter is bumped before the early exits, so even a run that returns at once for
            // a deleted or detail-less provider invalidates any older run still waiting on its
            // fetch.
            var version = ++_refreshVersion;
            if (_strategyProviderContext.StrategyProvider.Status == StrategyProviderStatus.Deleted
                || _strategyProviderContext.StrategyProvider.Details == null)
            {
                return;
            }

            await _timeService.ReadyAsync(_instanceCancellationToken.PublicToken)
                .HandleCancellation();

            if (_instanceCancellationToken.IsCanceled)
            {
                return;
            }

            DateTime from;
            if (_statisticPeriod != TradeStatisticPeriod.All)
            {
                // NotNull relies on ServerUtcNow having a value once the time service reports
                // ready.
                DateTime serverUtcNow = _timeService.ServerUtcNow.NotNull();
                DateTime serverDatePeriod = serverUtcNow.Subtract(_statisticPeriod.ToTimeSpan());
                // Truncated to midnight: with a 7-day span, a server time of 14:20 on day 10 gives
                // 00:00 on day 3, so the range covers whole days.
                from = serverDatePeriod.Date;
            }
            else
            {
                // For All, the range starts at midnight of the trader's registration day.
                from = _strategyProviderContext.StrategyProvider.Details.TraderRegistrationUtcTime.Date;
            }

            IAggregatedSymbolDayStatistic? statistics = await _strategyProviderStatisticRepository.GetStatisticAsync(
                    _strategyProviderContext.StrategyProvider,
                    from, _instanceCancellationToken.PublicToken)
                .HandleCancellationForNullable();

            // Disposal during the fetch must not write into the already disposed child view model,
            // nor may an older run overwrite a newer period's values.
            if (_instanceCancellationToken.IsCanceled || version != _refreshVersion)
            {
                return;
            }

            TradeStatisticViewModel.DepositCurrency =
                _strategyProviderContext.StrategyProvider.Details.DepositCurrency;
            TradeStatisticViewModel.DepositCurrencyDigits =
                _strategyProviderContext.StrategyProvider.Details.DepositCurrencyDigits;
            TradeStatisticViewModel.TradeStatisticPeriod = _statisticPeriod;
            TradeStatisticViewModel.Statistic = statistics;
        }

        public void Dispose()
        {
            // Disposing the subscription first stops new refreshes from being triggered.
            // Cancelling then makes runs in flight return at their IsCanceled checks before they
            // touch the child view model, which is disposed last.
            _statisticsUpdatesSubscription.Dispose();
            _instanceCancellationToken.Cancel();
            ChangeStatisticPeriodCommand.Dispose();
            TradeStatisticViewModel.Dispose();
        }
    }
}
