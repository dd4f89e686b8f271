/*
 * Defines what a symbol info panel shows: quote prices, name, status, bid and ask trend
 * directions, and watchlist membership. It also exposes price deviation in pips and in percent,
 * plus commands to describe the symbol's state and to manage watchlists.
 */
using Common.Domain.Symbols;
using Mobile.ViewModels.Commands;
using System.ComponentModel;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Symbols.Trend;
using Common.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolInfoViewModelPerLifetimeScope : INotifyPropertyChanged
    {
        Quote? Bid { get; }

        Quote? Ask { get; }

        Quote? High { get; }

        Quote? Low { get; }

        string Name { get; }

        ISymbolStatus Status { get; }

        TrendDirection AskDirection { get; }

        TrendDirection BidDirection { get; }

        bool IsBelongsToCurrentWatchlist { get; }

        decimal? PriceDeviationInPips { get; }

        decimal? PriceDeviationInPercentage { get; }

        IMobileCommand DescribeSymbolStateCommand { get; }

        IMobileCommand ManageSymbolInWatchlistsCommand { get; }

        /// <summary>
        /// Pairs a deviation value with a symbol state, unlike the bare nullable deviation
        /// properties above.
        /// </summary>
        ISymbolPriceDeviation SymbolPriceDeviationInPips { get; }

        ISymbolPriceDeviation SymbolPriceDeviationInPercentage { get; }
    }

    /// <summary>
    /// A nullable deviation value paired with the symbol state it belongs to.
    /// </summary>
    public interface ISymbolPriceDeviation
    {
        decimal? Value { get; }

        SymbolState SymbolState { get; }
    }
}
