/*
 * Shows ask, bid and spread taken from Vwap value sources built for the symbol and size contexts.
 * It derives the ask and bid trend directions itself from successive quote values instead of
 * reading them from the symbol. Each source's Invalidated event refreshes its calculated field,
 * and a changed ask or bid value then goes to the trend calculator. A Before/After recreate event
 * pair sets a flag while a wrapper rebuilds its inner source; a value change caused by that
 * rebuild leaves the direction unchanged. Initial directions come from the symbol model. Dispose
 * detaches the handlers and disposes the three sources.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Vwap.ValueSources;
using Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers;

namespace Mobile.ViewModels.Symbols.Trade.Quotes
{
    public class SymbolTradeVwapQuotesViewModel : ViewModel, ISymbolTradeQuotesViewModel
    {
        private readonly ICalculatedField<Quote?> _ask;
        private readonly IVwapQuoteValueSourceContextAwareWrapper _askValueSource;
        private readonly ICalculatedField<Quote?> _bid;
        private readonly IVwapQuoteValueSourceContextAwareWrapper _bidValueSource;
        private readonly ICalculatedField<decimal?> _spread;
        private readonly IValueSourcePerDependency<decimal?> _spreadValueSource;
        private readonly ITrendDirectionCalculator _trendDirectionCalculator;
        /// <summary>
        /// Seeded from the symbol model at construction; after that it is changed only through
        /// OnAskValueChanged.
        /// </summary>
        private TrendDirection _askDirection;
        private TrendDirection _bidDirection;
        /// <summary>
        /// True between the ask wrapper's BeforeRecreate and AfterRecreate events. While it is set,
        /// ask value changes do not recompute AskDirection.
        /// </summary>
        private bool _recreatingAskValueSource;
        /// <summary>
        /// The bid-side counterpart of _recreatingAskValueSource. It gates BidDirection updates in
        /// the same way.
        /// </summary>
        private bool _recreatingBidValueSource;

        public SymbolTradeVwapQuotesViewModel(
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IVwapQuoteValueSourceFactory vwapQuoteValueSourceFactory,
            ITrendDirectionCalculator trendDirectionCalculator,
            ISpreadFromVwapQuoteValueSourceFactory spreadValueSourceFactory)
        {
            _trendDirectionCalculator = trendDirectionCalculator;

            _spreadValueSource = spreadValueSourceFactory.Create(symbolContext, sizeContext);

            _askValueSource = vwapQuoteValueSourceFactory.Create(MarketDepthQuoteType.Ask, symbolContext, sizeContext);
            _bidValueSource = vwapQuoteValueSourceFactory.Create(MarketDepthQuoteType.Bid, symbolContext, sizeContext);

            // Each field re-reads its value source when the matching Invalidated handler calls
            // Refresh.
            _ask = CalculatedFields.CreateCalculatedField<Quote>(this, "Ask", () => _askValueSource.Value);
            _bid = CalculatedFields.CreateCalculatedField<Quote>(this, "Bid", () => _bidValueSource.Value);
            _spread = CalculatedFields.CreateCalculatedField<decimal>(this, "Spread", () => _spreadValueSource.Value);

            // ValueChanged supplies the old and new quote, which is the pair the trend calculator
            // compares. It is attached before any Invalidated subscription, so the first refresh
            // already updates the direction.
            _ask.ValueChanged += OnAskValueChanged;
            _bid.ValueChanged += OnBidValueChanged;

            // Directions start from the symbol's own values so they are defined before the first
            // quote change.
            ISymbol symbolModel = symbolContext.Value;
            _askDirection = symbolModel.AskDirection;
            _bidDirection = symbolModel.BidDirection;

            _askValueSource.Invalidated += OnAskValueSourceInvalidated;
            _bidValueSource.Invalidated += OnBidValueSourceInvalidated;
            _spreadValueSource.Invalidated += OnSpreadValueSourceInvalidated;

            // These pairs bracket each wrapper's rebuild of its inner source and drive the two
            // recreating flags.
            _askValueSource.BeforeRecreateInnerValueSource += OnAskValueSourceBeforeRecreateInnerValueSource;
            _askValueSource.AfterRecreateInnerValueSource += OnAskValueSourceAfterRecreateInnerValueSource;
            _bidValueSource.BeforeRecreateInnerValueSource += OnBidValueSourceBeforeRecreateInnerValueSource;
            _bidValueSource.AfterRecreateInnerValueSource += OnBidValueSourceAfterRecreateInnerValueSource;
        }


        public Quote? Bid => _bid.Value;
        public Quote? Ask => _ask.Value;
        public decimal? Spread => _spread.Value;

        public TrendDirection AskDirection
        {
            get => _askDirection;
            private set => SetProperty(ref _askDirection, value);
        }

        public TrendDirection BidDirection
        {
            get => _bidDirection;
            private set => SetProperty(ref _bidDirection, value);
        }

        private void OnBidValueSourceAfterRecreateInnerValueSource()
        {
            _recreatingBidValueSource = false;
        }

        private void OnBidValueSourceBeforeRecreateInnerValueSource()
        {
            _recreatingBidValueSource = true;
        }

        private void OnAskValueSourceAfterRecreateInnerValueSource()
        {
            _recreatingAskValueSource = false;
        }

        private void OnAskValueSourceBeforeRecreateInnerValueSource()
        {
            _recreatingAskValueSource = true;
        }

        /// <summary>
        /// Example: while the ask wrapper is recreating, a change from 1.1000 to 1.2000 raises this
        /// handler but AskDirection keeps its previous value. Once AfterRecreate clears the flag,
        /// the next change is compared normally.
        /// </summary>
        private void OnAskValueChanged(Quote? oldValue, Quote? newValue)
        {
            if (!_recreatingAskValueSource)
            {
                AskDirection = _trendDirectionCalculator.CalculateTrendDirection(oldValue, newValue);
            }
        }

        private void OnBidValueChanged(Quote? oldValue, Quote? newValue)
        {
            if (!_recreatingBidValueSource)
            {
                BidDirection = _trendDirectionCalculator.CalculateTrendDirection(oldValue, newValue);
            }
        }

        private void OnSpreadValueSourceInvalidated()
        {
            _spread.Refresh();
        }

        private void OnAskValueSourceInvalidated()
        {
            _ask.Refresh();
        }

        private void OnBidValueSourceInvalidated()
        {
            _bid.Refresh();
        }

        /// <summary>
        /// Handlers are detached before the sources are disposed, so a source raising events while
        /// it is disposed cannot call back into this view model.
        /// </summary>
        public void Dispose()
        {
            _askValueSource.Invalidated -= OnAskValueSourceInvalidated;
            _bidValueSource.Invalidated -= OnBidValueSourceInvalidated;

            _askValueSource.BeforeRecreateInnerValueSource -= OnAskValueSourceBeforeRecreateInnerValueSource;
            _askValueSource.AfterRecreateInnerValueSource -= OnAskValueSourceAfterRecreateInnerValueSource;
            _bidValueSource.BeforeRecreateInnerValueSource -= OnBidValueSourceBeforeRecreateInnerValueSource;
            _bidValueSource.AfterRecreateInnerValueSource -= OnBidValueSourceAfterRecreateInnerValueSource;

            _spreadValueSource.Invalidated -= OnSpreadValueSourceInvalidated;

            _askValueSource.Dispose();
            _bidValueSource.Dispose();
            _spreadValueSource.Dispose();
        }
    }
}
