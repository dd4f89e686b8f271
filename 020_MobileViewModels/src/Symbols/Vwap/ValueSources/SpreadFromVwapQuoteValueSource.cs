/*
 * Computes the spread between the ask and bid quotes of one symbol at the current size. It owns
 * two context-aware quote wrappers, one per market depth side. It invalidates itself whenever
 * either wrapper reports a change, including when a context change swaps their inner sources, and
 * recomputes from both on the next read.
 */
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Quotes;
using Common.Domain.ValueSources;
using Common.ViewModels.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources
{
    public class SpreadFromVwapQuoteValueSource : ValueSourcePerDependency<decimal?>
    {
        private readonly IVwapQuoteValueSourceContextAwareWrapper _askValueSource;
        private readonly IVwapQuoteValueSourceContextAwareWrapper _bidValueSource;

        public SpreadFromVwapQuoteValueSource(ISymbolContext symbolContext, ISizeContext sizeContext,
            IVwapQuoteValueSourceFactory vwapQuoteValueSourceFactory) : base(ThreadKind.NotImportant)
        {
            // Both sides come from the same symbol and size contexts, so the two quotes follow the
            // same instrument and size.
            _askValueSource = vwapQuoteValueSourceFactory.Create(MarketDepthQuoteType.Ask, symbolContext, sizeContext);
            _askValueSource.Invalidated += OnInnerValueSourceInvalidated;

            _bidValueSource = vwapQuoteValueSourceFactory.Create(MarketDepthQuoteType.Bid, symbolContext, sizeContext);
            _bidValueSource.Invalidated += OnInnerValueSourceInvalidated;
        }

        private void OnInnerValueSourceInvalidated()
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            Quote? askQuote = _askValueSource.Value;
            Quote? bidQuote = _bidValueSource.Value;

            // A missing quote on either side yields null instead of a partial spread; for example,
            // an ask with no bid gives null.
            if (!askQuote.HasValue || !bidQuote.HasValue)
            {
                return null;
            }

            // Subtracts the bid quote from the ask quote and converts the difference with ToPips.
            return (askQuote.Value - bidQuote.Value).ToPips();
        }

        public override void Dispose()
        {
            // Handlers are removed first, so the wrappers' own disposal cannot invalidate this
            // source.
            _askValueSource.Invalidated -= OnInnerValueSourceInvalidated;
            _bidValueSource.Invalidated -= OnInnerValueSourceInvalidated;
            
            _askValueSource.Dispose();
            _bidValueSource.Dispose();
            
            base.Dispose();
        }
    }
}
