/*
 * Creates a cancellable historical trend bar promise for one symbol and one time frame over a
 * from-to timestamp range.
 */
using System;
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;

namespace Common.Infrastructure.Server.Repositories.TrendBars
{
    public interface IGetHistoricalTrendBarsFromServerPromiseFactory
    {
        IGetHistoricalDataFromServerPromise<HistoricalTrendBarsPromiseResult> Create(ISymbol symbol, TimeFrame timeFrame, DateTime fromTimestamp,
            DateTime toTimestamp, CancellationToken cancellationToken);
    }
}
