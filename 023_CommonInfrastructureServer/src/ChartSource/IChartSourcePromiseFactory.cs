/*
 * Builds server promises for chart history and live data, one method per chart type: ticks, tick
 * bars, range bars and renko bars, plus a symbol's live quote and live tick bar. Every call takes
 * the symbol model and a CancellationToken. Each history call also takes an end time and a bar
 * count.
 */
using System;
using System.Threading;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;
using Common.Infrastructure.Server.ChartSource.TickBars;
using Common.Infrastructure.Server.Repositories.TrendBars;

namespace Common.Infrastructure.Server.ChartSource;

public interface IChartSourcePromiseFactory
{
    IPromise<ChartSourcePromiseResult> GetTicksHistory(ISymbol symbolModel, DateTime endTime, int count, CancellationToken cancellationToken);

    IPromise<ChartSourcePromiseResult> GetTickBarsHistory(
        ISymbol symbolModel,
        TickFramePeriod tickFramePeriod,
        DateTime endTime,
        int count,
        CancellationToken cancellationToken);

    /// <summary>
    /// Returns IGetHistoricalDataFromServerPromise rather than a plain IPromise, with live data
    /// typed as TrendBar. It is the only method that takes the alwaysTakeLastBarAsLive flag.
    /// </summary>
    IGetHistoricalDataFromServerPromise<ChartSourceWithLiveDataPromiseResult<TrendBar>> GetRangeBarsHistory(
        ISymbol symbolModel,
        RangeFramePeriod rangeFramePeriod,
        DateTime endTime,
        int count,
        CancellationToken cancellationToken,
        bool alwaysTakeLastBarAsLive);

    /// <summary>
    /// For renko history, the live data is an optional ChartQuote, which can be null.
    /// </summary>
    IPromise<ChartSourceWithLiveDataPromiseResult<ChartQuote?>> GetRenkoBarsHistory(
        ISymbol symbolModel,
        RenkoFramePeriod renkoFramePeriod,
        DateTime endTime,
        int count,
        CancellationToken cancellationToken);

    /// <summary>
    /// The live calls take no end time or count.
    /// </summary>
    IPromise<GetSymbolLiveQuotePromiseResult> GetSymbolLiveQuote(ISymbol symbolModel, CancellationToken cancellationToken);

    IPromise<GetSymbolLiveTickBarPromiseResult> GetSymbolLiveTickBar(
        ISymbol symbolModel,
        TickFramePeriod tickFramePeriod,
        CancellationToken cancellationToken);
}
