/*
 * Creates market depth rows for a symbol, passing along the one part factory it was given so that
 * every row builds its bid and ask parts the same way. It is exported with InstanceKind.Single.
 */
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    [Export(InstanceKind.Single, typeof(IMarketDepthItemViewModelFactory))]
    public class MarketDepthItemViewModelFactory : IMarketDepthItemViewModelFactory
    {
        private readonly IMarketDepthItemPartViewModelFactory _marketDepthItemPartViewModelFactory;

        public MarketDepthItemViewModelFactory(IMarketDepthItemPartViewModelFactory marketDepthItemPartViewModelFactory)
        {
            _marketDepthItemPartViewModelFactory = marketDepthItemPartViewModelFactory;
        }

        public IMarketDepthItemViewModel Create(ISymbol symbol)
        {
            return new MarketDepthItemViewModel(symbol, _marketDepthItemPartViewModelFactory);
        }
    }
}
