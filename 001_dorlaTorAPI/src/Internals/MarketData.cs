/*
 * Hidden data-access contract for bars, ticks and market depth. Bars and ticks are each offered
 * with and without a symbol name, either returned directly or delivered through a callback. The
 * remaining members are Obsolete: a Symbol-based GetMarketDepth, MarketSeries lookups and a symbol
 * lookup by code.
 */
using System;
using System.ComponentModel;

namespace dorlaTor.API.Internals
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [HideFromIntellisence]
    public interface MarketData
    {
        Bars GetBars(TimeFrame timeFrame);

        Bars GetBars(TimeFrame timeFrame, string symbolName);

        /// <summary>
        /// The async forms return void, and the Bars or Ticks reach the caller only through the
        /// callback argument.
        /// </summary>
        void GetBarsAsync(TimeFrame timeFrame, Action<Bars> callback);

        void GetBarsAsync(TimeFrame timeFrame, string symbolName, Action<Bars> callback);

        Ticks GetTicks();

        Ticks GetTicks(string symbolName);

        void GetTicksAsync(Action<Ticks> callback);

        void GetTicksAsync(string symbolName, Action<Ticks> callback);

        MarketDepth GetMarketDepth(string symbolName);

        /// <summary>
        /// Symbol-typed overload kept alongside the string version that its attribute points to.
        /// </summary>
        [Obsolete("Use GetMarketDepth(string symbolName) instead")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        MarketDepth GetMarketDepth(Symbol symbol);

        [Obsolete]
        [EditorBrowsable(EditorBrowsableState.Never)]
        MarketSeries GetSeries(TimeFrame timeFrame);

        [Obsolete]
        [EditorBrowsable(EditorBrowsableState.Never)]
        MarketSeries GetSeries(string symbolName, TimeFrame timeFrame);

        [Obsolete("Use GetSeries(string symbolName, TimeFrame timeFrame) instead")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        MarketSeries GetSeries(Symbol symbol, TimeFrame timeFrame);

        [Obsolete("Use Symbols.GetSymbol instead")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        Symbol GetSymbol(string symbolCode);
    }
}
