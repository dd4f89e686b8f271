/*
 * Builds the statistics table view model: at construction it asks a new provider for the row
 * sequence of the given statistic and maps each row through the item view model factory. The
 * factory is a single shared instance that passes its two injected factories to every new table.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Common.ViewModels.NotifyPropertyChanged;
using Common.Domain.Statistic;

namespace Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
    public class ServerTradeStatisticsViewModel : NotificationObject, IServerTradeStatisticsViewModel
    {

        public ServerTradeStatisticsViewModel(IAggregatedSymbolDayStatistic statistic, IServerTradeStatisticsProviderFactory serverTradeStatisticsProviderFactory,
                                              IServerTradeStatisticItemViewModelFactory serverTradeStatisticItemViewModelFactory)
        {
            var tradeStatisticItems = serverTradeStatisticsProviderFactory.Create().CreateReportStatistics(statistic);
            // Items is a deferred query over an iterator, so each enumeration reruns the provider
            // and creates new row and row view model objects; a view that enumerates it twice gets
            // different instances.
            Items = tradeStatisticItems?.Select(serverTradeStatisticItemViewModelFactory.Create);
        }

        public IEnumerable<IServerTradeStatisticItemViewModel> Items { get; }
    }

    [Export(InstanceKind.Single, typeof(IServerTradeStatisticsViewModelFactory))]
    public class ServerTradeStatisticsViewModelFactory : IServerTradeStatisticsViewModelFactory
    {
        private readonly IServerTradeStatisticItemViewModelFactory _tradeStatisticItemViewModelFactory;
        private readonly IServerTradeStatisticsProviderFactory _serverTradeStatisticsProviderFactory;

        public ServerTradeStatisticsViewModelFactory(IServerTradeStatisticsProviderFactory serverTradeStatisticsProviderFactory, IServerTradeStatisticItemViewModelFactory tradeStatisticItemViewModelFactory)
        {
            _serverTradeStatisticsProviderFactory = serverTradeStatisticsProviderFactory;
            _tradeStatisticItemViewModelFactory = tradeStatisticItemViewModelFactory;
        }

        public IServerTradeStatisticsViewModel Create(IAggregatedSymbolDayStatistic statistic)
        {
            return new ServerTradeStatisticsViewModel(statistic, _serverTradeStatisticsProviderFactory, _tradeStatisticItemViewModelFactory);
        }
    }
}
