/*
 * Asynchronously aggregates one symbol's daily statistics over a period, with cancellation, and
 * raises StatisticChanged when the statistics change.
 */
using Core.Framework.Extension.Cancellation;
using System;
using System.Threading.Tasks;
using Common.Domain.Time;

namespace Common.Domain.Statistic
{
    public interface ISymbolDayStatisticAggregator
    {
        Task<IAggregatedSymbolDayStatistic> GetAggregatedStatisticAsync(IPeriod period, long symbolId, IPublicCancellationToken cancellationToken);

        event Action StatisticChanged;
    }
}
