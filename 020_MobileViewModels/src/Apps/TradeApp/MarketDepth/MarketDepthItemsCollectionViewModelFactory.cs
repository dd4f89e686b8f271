/*
 * Builds market depth collection view models for a symbol and hands each one the same repository
 * and the two services that this factory received. The factory is exported as a single instance,
 * but every call returns a new collection. That collection subscribes to repository and book
 * events until it is disposed.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    [Export(InstanceKind.Single, typeof(IMarketDepthItemsCollectionViewModelFactory))]
    public class MarketDepthItemsCollectionViewModelFactory : IMarketDepthItemsCollectionViewModelFactory
    {
        private readonly IMarketDepthCollectionSizeAdjustService _marketDepthCollectionSizeAdjustService;
        private readonly IMarketDepthCollectionUpdateService _marketDepthCollectionUpdateService;
        private readonly IMarketDepthRepository _marketDepthRepository;

        public MarketDepthItemsCollectionViewModelFactory(IMarketDepthRepository marketDepthRepository, IMarketDepthCollectionSizeAdjustService marketDepthCollectionSizeAdjustService, IMarketDepthCollectionUpdateService marketDepthCollectionUpdateService)
        {
            _marketDepthRepository = marketDepthRepository;
            _marketDepthCollectionSizeAdjustService = marketDepthCollectionSizeAdjustService;
            _marketDepthCollectionUpdateService = marketDepthCollectionUpdateService;
        }

        /// <summary>
        /// All numberOfRows rows stay in the list even when there are fewer quotes; a half without
        /// a quote is hidden rather than removed.
        /// </summary>
        public IMarketDepthItemsCollectionViewModel CreateWithFixedLength(ISymbol symbolModel, int numberOfRows)
        {
            return new MarketDepthItemsCollectionViewModel(symbolModel, _marketDepthRepository, _marketDepthCollectionSizeAdjustService, _marketDepthCollectionUpdateService, numberOfRows);
        }

        /// <summary>
        /// The row count follows the longer of the ask and bid sides and drops to zero, clearing
        /// the list, when both sides are empty.
        /// </summary>
        public IMarketDepthItemsCollectionViewModel Create(ISymbol symbolModel)
        {
            return new MarketDepthItemsCollectionViewModel(symbolModel, _marketDepthRepository, _marketDepthCollectionSizeAdjustService, _marketDepthCollectionUpdateService);
        }
    }
}
