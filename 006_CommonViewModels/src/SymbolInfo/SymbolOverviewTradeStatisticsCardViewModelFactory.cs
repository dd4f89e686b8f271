/*
 * Builds trade statistics cards for a symbol from five services held for the factory's lifetime.
 * The account info repository is passed rather than a date, so each card reads the registration
 * date when the card is constructed, not when the factory is.
 */
namespace Common.ViewModels.SymbolInfo
{
    using Common.Domain.Account;
    using Common.Domain.Async;
    using Common.Domain.Statistic;
    using Common.Domain.Symbols;
    using Common.Domain.Time;
    using Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics;
    using Core.Container.Attributes;

    /// <summary>
    /// Single-instance factory; it passes its shared services into a new card for each symbol.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISymbolOverviewTradeStatisticsCardViewModelFactory))]
    public class SymbolOverviewTradeStatisticsCardViewModelFactory : ISymbolOverviewTradeStatisticsCardViewModelFactory
    {
        private readonly ILocalTimeService _localTimeService;
        private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;
        private readonly ISymbolDayStatisticAggregator _symbolDayStatisticAggregator;
        private readonly IServerTradeStatisticsViewModelFactory _tradeStatisticsViewModelFactory;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public SymbolOverviewTradeStatisticsCardViewModelFactory(ISymbolDayStatisticAggregator symbolDayStatisticAggregator, IServerTradeStatisticsViewModelFactory tradeStatisticsViewModelFactory, ITradingAccountInfoRepository tradingAccountInfoRepository, ILocalTimeService localTimeService, ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _symbolDayStatisticAggregator = symbolDayStatisticAggregator;
            _tradeStatisticsViewModelFactory = tradeStatisticsViewModelFactory;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _localTimeService = localTimeService;
            _singularAsyncOperationFactory = singularAsyncOperationFactory;
        }

        public ISymbolOverviewTradeStatisticsCardViewModel Create(ISymbol symbolModel)
        {
            // Construction immediately starts the card's first statistics load. The aggregator is
            // shared by every card, and its event keeps each card referenced until that card is
            // disposed, so callers must dispose what they create.
            return new SymbolOverviewTradeStatisticsCardViewModel(symbolModel, _symbolDayStatisticAggregator, _tradeStatisticsViewModelFactory, _tradingAccountInfoRepository, _localTimeService, _singularAsyncOperationFactory);
        }
    }
}
