/*
 * Holds one market depth row as a bid part and an ask part, both made for the same symbol by the
 * injected part factory when the row is constructed; neither part can be swapped later because the
 * properties have no setters.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public class MarketDepthItemViewModel : IMarketDepthItemViewModel
    {
        public MarketDepthItemViewModel(ISymbol symbol, IMarketDepthItemPartViewModelFactory marketDepthItemPartViewModelFactory)
        {
            BidViewModel = marketDepthItemPartViewModelFactory.Create(symbol, MarketDepthQuoteType.Bid);
            AskViewModel = marketDepthItemPartViewModelFactory.Create(symbol, MarketDepthQuoteType.Ask);
        }

        public IMarketDepthItemPartViewModel BidViewModel { get; }
        public IMarketDepthItemPartViewModel AskViewModel { get; }
    }
}
