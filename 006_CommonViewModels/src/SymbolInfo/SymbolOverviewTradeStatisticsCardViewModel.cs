/*
 * Shows a symbol's aggregated trade statistics from the trader's registration date up to now. The
 * constructor subscribes to the aggregator's change event and starts a singular async operation.
 * That operation fetches the aggregated statistic and replaces Items with rows built by the
 * statistics view model factory, and every change event starts the same operation again. Items is
 * null until the first run completes. Dispose unsubscribes and disposes the operation.
 */
namespace Common.ViewModels.SymbolInfo
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Common.Domain.Account;
    using Common.Domain.Async;
    using Common.Domain.Statistic;
    using Common.Domain.Symbols;
    using Common.Domain.Time;
    using Common.ViewModels.NotifyPropertyChanged;
    using Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics;

    public class SymbolOverviewTradeStatisticsCardViewModel : NotificationObject, ISymbolOverviewTradeStatisticsCardViewModel
    {
        private readonly ILocalTimeService _localTimeService;
        private readonly ISingularAsyncOperation _recreateStatisticsItemsAsyncOperation;
        private readonly ISymbol _symbol;
        private readonly ISymbolDayStatisticAggregator _symbolDayStatisticAggregator;
        private readonly IServerTradeStatisticsViewModelFactory _tradeStatisticsViewModelFactory;
        /// <summary>
        /// Read once at construction, so the period's start stays fixed for the card's lifetime
        /// while its end moves with each run.
        /// </summary>
        private readonly System.DateTime _traderRegistrationDate;
        private IEnumerable<IServerTradeStatisticItemViewModel> _items;

        public SymbolOverviewTradeStatisticsCardViewModel(ISymbol symbol, ISymbolDayStatisticAggregator symbolDayStatisticAggregator, IServerTradeStatisticsViewModelFactory tradeStatisticsViewModelFactory, ITradingAccountInfoRepository tradingAccountInfoRepository, ILocalTimeService localTimeService, ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _symbol = symbol;
            _symbolDayStatisticAggregator = symbolDayStatisticAggregator;
            _tradeStatisticsViewModelFactory = tradeStatisticsViewModelFactory;
            _localTimeService = localTimeService;
            _traderRegistrationDate = tradingAccountInfoRepository.TradingAccountInfo.RegistrationDate;

            _symbolDayStatisticAggregator.StatisticChanged += OnStatisticChanged;
            _recreateStatisticsItemsAsyncOperation = singularAsyncOperationFactory.Create(RecreateItems);
            _recreateStatisticsItemsAsyncOperation.Start();
        }

        public IEnumerable<IServerTradeStatisticItemViewModel> Items
        {
            get => _items;
            private set
            {
                // There is no equality check, so every completed run raises a change even when the
                // rows are equal.
                _items = value;
                RaisePropertyChanged(nameof(Items));
            }
        }

        private void OnStatisticChanged()
        {
            _recreateStatisticsItemsAsyncOperation.Start();
        }

        private async Task RecreateItems(Core.Framework.Extension.Cancellation.IPublicCancellationToken cancellationToken)
        {
            // The period's end is taken at run time, so each restart covers statistics up to that
            // moment.
            var period = new Period(_traderRegistrationDate, _localTimeService.LocalUtcNow);
            // The operation's token is passed on so the aggregator call can observe cancellation.
            var statistics = await _symbolDayStatisticAggregator.GetAggregatedStatisticAsync(period, _symbol.Id, cancellationToken);

            var viewModels = _tradeStatisticsViewModelFactory.Create(statistics);
            Items = viewModels.Items;
        }

        public void Dispose()
        {
            _symbolDayStatisticAggregator.StatisticChanged -= OnStatisticChanged;
            // Unsubscribing first stops further restarts before the operation is disposed.
            _recreateStatisticsItemsAsyncOperation.Dispose();
        }
    }
}
