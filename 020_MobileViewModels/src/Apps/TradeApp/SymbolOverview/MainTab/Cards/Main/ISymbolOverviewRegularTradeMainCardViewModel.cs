/*
 * Describes the symbol overview's main card in regular-trade mode: a trade header, a regular trade
 * view model, Activate and Deactivate calls, and disposal.
 */
using Common.ViewModels.SymbolInfo;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;

public interface ISymbolOverviewRegularTradeMainCardViewModel : ISymbolOverviewCardViewModel, IDisposable
{
	ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }
	ISymbolRegularTradeViewModel TradeViewModel { get; }
	void Activate();
	void Deactivate();
}
