/*
 * Trade controls inside a blotter item: buy and sell commands, a size with description and trade
 * quotes. It also holds the trade side and a tap trade mode, raises property changes and is
 * disposable.
 */
using System;
using Common.Domain;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Symbols.Trade.Quotes;

namespace Mobile.ViewModels.Blotter.Items.Autochartist.Trade;

public interface IAutochartistTradeViewModel : IViewModelWithRaisePropertyChanged, IDisposable
{
	IMobileCommand BuyCommand { get; }
	IMobileCommand SellCommand { get; }
	ISizeViewModelWithDescription SizeViewModel { get; }
	ISymbolTradeQuotesViewModel QuotesViewModel { get; }
	TradeSide TradeSide { get; }
	TapTradeMode TapTradeMode { get; }
}
