/*
 * Gives a view of one side of a symbol's market depth whose prices follow the live spot quote
 * between real depth updates. Each time the underlying model updates, its levels are copied as
 * offsets from the top level's price. Each later quote change for the matching side shifts all
 * copies to the new spot. Both paths raise MarketDepthUpdated so consumers re-read
 * MarketDepthItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols.Quotes;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    [Export(InstanceKind.PerDependency, typeof(IMarketDepthCachedModel), typeof(IMarketDepthItemsSource))]
    public class MarketDepthCachedModel : IMarketDepthCachedModel
    {
        private readonly IMarketDepthModel _originalMarketDepthModel;
        private readonly QuoteType _spotQuoteType;
        private readonly List<IMarketDepthCachedItemModel> _marketDepthItems = new List<IMarketDepthCachedItemModel>();

        public MarketDepthCachedModel(IMarketDepthModel originalMarketDepthModel, MarketDepthQuoteType marketDepthQuoteType)
        {
            _originalMarketDepthModel = originalMarketDepthModel;
            // Ask depth follows the ask quote; any other depth type follows the bid.
            _spotQuoteType = marketDepthQuoteType == MarketDepthQuoteType.Ask ? QuoteType.Ask : QuoteType.Bid;

            SymbolModel.QuotesChanged += OnQuotesChanged;
            _originalMarketDepthModel.MarketDepthUpdated += OnMarketDepthUpdated;

            InitializeMarketDepthItems();
        }


        public event Action MarketDepthUpdated;

        public IEnumerable<IMarketDepthItemModel> MarketDepthItems => _marketDepthItems;
        public decimal? MaxVolume { get; }
        public ISymbol SymbolModel => _originalMarketDepthModel.SymbolModel;

        public event Action MarketDepthCleared;

        private void OnMarketDepthUpdated()
        {
            _marketDepthItems.Clear();
            InitializeMarketDepthItems();
            MarketDepthUpdated.Raise();
        }

        private void InitializeMarketDepthItems()
        {
            // With no levels the list stays empty, so a rebuild from empty depth leaves
            // MarketDepthItems empty.
            if (_originalMarketDepthModel.MarketDepthItems.IsEmpty())
            {
                return;
            }

            // The first level's price acts as the spot until the next quote change. For example,
            // levels at 1.2000 and 1.2003 become offsets 0 and 0.0003 from spot 1.2000.
            var spotPrice = _originalMarketDepthModel.MarketDepthItems.First().Price;
            IEnumerable<MarketDepthCachedItemModel> cachedItems =
                _originalMarketDepthModel.MarketDepthItems.Select(model => new MarketDepthCachedItemModel(model.Volume, spotPrice,
                    model.Price - spotPrice));
            _marketDepthItems.AddRange(cachedItems);
        }

        private Quote? SpotQuote => _spotQuoteType == QuoteType.Ask ? SymbolModel.Ask : SymbolModel.Bid;

        private void OnQuotesChanged(QuoteType quoteType)
        {
            // HasFlag matches when the changed quote types include this model's side, even if
            // other types changed too.
            if (quoteType.HasFlag(_spotQuoteType))
            {
                UpdateSpotQuote();
            }
        }

        private void UpdateSpotQuote()
        {
            Quote? spotPrice = SpotQuote;
            // Without a current quote, the copies keep their last spot and no update is raised.
            if (spotPrice == null)
            {
                return;
            }

            foreach (IMarketDepthCachedItemModel marketDepthCachedItemModel in _marketDepthItems)
            {
                marketDepthCachedItemModel.SetCurrentSpotPrice(spotPrice.Value);
            }

            MarketDepthUpdated.Raise();
        }

        public void Dispose()
        {
            SymbolModel.QuotesChanged -= OnQuotesChanged;
            _originalMarketDepthModel.MarketDepthUpdated -= OnMarketDepthUpdated;
        }
    }
}
