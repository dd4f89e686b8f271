/*
 * Describes the market depth card: a collection of market depth items, a trading availability view
 * model, a flag for whether depth is enabled for the symbol, and a command that navigates to the
 * market depth page.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    using System;
    using System.ComponentModel;
    using Commands;
    using Common.ViewModels.SymbolInfo;
    using MarketDepth;

    public interface ISymbolOverviewMarketDepthCardViewModel: ISymbolOverviewCardViewModel, IDisposable, INotifyPropertyChanged
    {
        IMobileCommand NavigateToMarketDepthPageCommand { get; }

        IMarketDepthItemsCollectionViewModel CollectionViewModel { get; }
        IMarketDepthTradingAvailabilityViewModel MarketDepthTradingAvailabilityViewModel { get; }
        bool IsEnabledForSymbol { get; }
    }
}
