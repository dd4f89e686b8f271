/*
 * Declares access to aggregated symbol-day statistics for a strategy provider from a start date,
 * and a subscription that calls back when the statistics update.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Statistic;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProviderStatisticRepository
    {
        Task<IAggregatedSymbolDayStatistic> GetStatisticAsync(IStrategyProvider provider,
            DateTime fromDate, IPublicCancellationToken cancellationToken);

        IDisposable SubscribeToStatisticsUpdates(IStrategyProvider provider, Action callback);
    }
}
