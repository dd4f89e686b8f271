/*
 * Describes the symbol overview's main card in quick-trade mode: a trade header, a quick trade
 * view model, paired Activate and Deactivate calls, and disposal.
 */
using Common.ViewModels.SymbolInfo;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;

public interface ISymbolOverviewQuickTradeMainCardViewModel : ISymbolOverviewCardViewModel, IDisposable
{
	ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }
	ISymbolQuickTradeViewModel TradeViewModel { get; }
	void Activate();
	void Deactivate();
}
