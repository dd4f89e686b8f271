/*
 * Shared base of watchlist symbol rows: name, state, sort order, spread, the wrapped symbol and a
 * command describing the state. Price deviation appears twice, as nullable numbers and as
 * deviation objects, each in pips and in percent.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.ViewModels.Threading;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist;

public interface IWatchlistSymbolItemViewModelBase : IViewModelWithRaisePropertyChanged, IDisposable
{
	string SymbolName { get; }
	SymbolState SymbolState { get; }
	int SortOrder { get; }
	decimal Spread { get; }
	/// <summary>
	/// High and Low are nullable quotes, so a row may have neither.
	/// </summary>
	Quote? High { get; }
	Quote? Low { get; }
	IWatchlistSymbolWrapper SymbolWrapper { get; }
	IMobileCommand DescribeSymbolStateCommand { get; }
	decimal? PriceDeviationInPips { get; }
	decimal? PriceDeviationInPercentage { get; }
	ISymbolPriceDeviation SymbolPriceDeviationInPips { get; }
	ISymbolPriceDeviation SymbolPriceDeviationInPercentage { get; }
}
