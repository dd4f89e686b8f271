/*
 * Shows a follower's trade statistics for a chosen period, starting with one month. Statistics
 * load during construction, on each repository update for the follower, and after the user picks a
 * period from a single-choice dialog. Each load waits for server time, computes the start of the
 * period, then fetches the aggregated statistic and the follower's account. Only the most recent
 * load writes its results to the child view model. Dispose cancels pending loads through the
 * instance token and releases the command, child view model, subscription and account provider.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Extensions;
using Common.Domain.Statistic;
using Common.Domain.Time;
using Mobile.LocalizedStrings;
using Core.Container;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.TradeStatisticsCard
{
    [Export(InstanceKind.PerDependency, typeof(IFollowerTradeStatisticCardViewModel))]
    public class FollowerTradeStatisticCardViewModel : ViewModel, IFollowerTradeStatisticCardViewModel
    {
        /// <summary>
        /// The list of periods offered in the dialog, built once and shared by all instances.
        /// </summary>
        private static readonly TradeStatisticPeriod[] _statisticPeriodsList =
            EnumExtensions.GetValues<TradeStatisticPeriod>();

        private readonly IDialogService _dialogService;

        private readonly IFollowerAccountProvider _followerAccountProvider;

        private readonly IFollowerContext _followerContext;
        private readonly IFollowerStatisticRepository _followerStatisticRepository;

        /// <summary>
        /// Its public token is passed to every awaited call, so Dispose can cancel loads that are
        /// still running.
        /// </summary>
        private readonly IPrivateCancellationToken _instanceCancellationToken;
        private readonly IDisposable _statisticsUpdatesSubscription;
        private readonly ITimeService _timeService;
        private TradeStatisticPeriod _statisticPeriod;
        /// <summary>
        /// Incremented by each refresh. A refresh that finishes after a newer one has started
        /// discards its results.
        /// </summary>
        private int _refreshVersion;

        public FollowerTradeStatisticCardViewModel(IFollowerContext followerContext,
            IFollowerStatisticRepository followerStatisticRepository,
            ICopyTradeStatisticViewModelFactory copyTradeStatisticViewModelFactory,
            IFactory<IFollower, IFollowerAccountProvider> followerAccountProviderFactory,
            ITimeService timeService,
            IDialogService dialogService,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _followerContext = followerContext;
            _followerStatisticRepository = followerStatisticRepository;
            _timeService = timeService;
            _dialogService = dialogService;
            _instanceCancellationToken = privateCancellationTokenFactory.Create();
            _statisticPeriod = TradeStatisticPeriod.OneMonth;

            _followerAccountProvider = followerAccountProviderFactory.Create(_followerContext.Follower);

            TradeStatisticViewModel = copyTradeStatisticViewModelFactory.Create();
            ChangeStatisticPeriodCommand =
                asyncMobileRelayCommandFactory.CreateSingularCommand(ChangeStatisticPeriod);

            // Each repository update for this follower starts a new refresh, which the version
            // counter orders against any refresh still running.
            _statisticsUpdatesSubscription =
                _followerStatisticRepository.SubscribeToStatisticsUpdates(_followerContext.Follower,
                    () => RefreshStatistic().HandleCancellation());
            // The first load is not awaited, so the constructor returns before any data arrives.
            RefreshStatistic().HandleCancellation();
        }

        public ICopyTradeStatisticViewModel TradeStatisticViewModel { get; }
        public IMobileCommand ChangeStatisticPeriodCommand { get; }

        /// <inheritdoc />
        public void Dispose()
        {
            _instanceCancellationToken.Cancel();
            ChangeStatisticPeriodCommand.Dispose();
            TradeStatisticViewModel.Dispose();
            _statisticsUpdatesSubscription.Dispose();
            _followerAccountProvider.Dispose();
        }

        private async Task ChangeStatisticPeriod()
        {
            DialogResult<TradeStatisticPeriod> dialogResult = await _dialogService
                .ShowSingleChoiceItemsDialogAsync(MobileStrings.Period, _statisticPeriodsList,
                    _statisticPeriod, period => period.ToDisplayName());
            // When the dialog result is not successful, the period and the shown data stay as they
            // were.
            if (dialogResult.IsSuccess)
            {
                _statisticPeriod = dialogResult.Value;
                await RefreshStatistic().HandleCancellation();
            }
        }

        private async Task RefreshStatistic()
        {
            // Captured before any await so it identifies this call. Example: refreshes 1 and 2
            // overlap, and refresh 1 finishes last. Its version 1 differs from the counter's 2, so
            // it returns without writing.
            int version = ++_refreshVersion;
            await _timeService.ReadyAsync(_instanceCancellationToken.PublicToken);
            // The start is server time minus the period length, cut to midnight. For example, a
            // seven-day span at 10:30 on a Friday gives midnight of the previous Friday. All uses
            // DateTime.MinValue instead.
            DateTime from = _statisticPeriod != TradeStatisticPeriod.All
                ? _timeService.ServerUtcNow.NotNull().Subtract(_statisticPeriod.ToTimeSpan()).Date
                : DateTime.MinValue;
            IAggregatedSymbolDayStatistic tradeStatistic =
                await _followerStatisticRepository.GetStatisticAsync(_followerContext.Follower, from,
                    _instanceCancellationToken.PublicToken);

            // The account is awaited after the statistic, so the version check below covers both
            // awaits.
            ICIdTraderAccount account = await _followerAccountProvider.GetAsync(_instanceCancellationToken.PublicToken);
            if (version != _refreshVersion)
            {
                return;
            }

            // All four values come from the same refresh, so currency, digits, period and
            // statistic stay consistent with each other.
            TradeStatisticViewModel.DepositCurrency = account.DepositCurrency;
            TradeStatisticViewModel.DepositCurrencyDigits = account.DepositCurrencyDigits;
            TradeStatisticViewModel.TradeStatisticPeriod = _statisticPeriod;
            TradeStatisticViewModel.Statistic = tradeStatistic;
        }
    }
}
