/*
 * Publishes the trend direction of an inverted quote, since a rising price falls once inverted.
 * The Bid side reports the opposite of the symbol's Ask direction, and the Ask side the opposite
 * of its Bid direction. The source listens to both direction events and detaches from both in
 * Dispose.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.SymbolInfo {
    public class InvertedTrendDirectionValueSource : ValueSourcePerDependency<TrendDirection> {
        private readonly ISymbol _symbolModel;
        private readonly QuoteType _quoteType;

        public InvertedTrendDirectionValueSource(ISymbol symbolModel, QuoteType quoteType) : base(ThreadKind.Main) {
            _symbolModel = symbolModel;
            _quoteType = quoteType;
            // Either direction change recalculates the value.
            _symbolModel.BidDirectionChanged += Invalidate;
            _symbolModel.AskDirectionChanged += Invalidate;
        }

        /// <summary>
        /// The mapping is crossed, so the Bid side reads AskDirection and the Ask side reads
        /// BidDirection, matching how InvertedRateValueSource pairs prices. Other quote types
        /// throw.
        /// </summary>
        protected override TrendDirection CalculateValue() {
            switch (_quoteType) {
                case QuoteType.Bid:
                    return InvertTrendDirection(_symbolModel.AskDirection);
                case QuoteType.Ask:
                    return InvertTrendDirection(_symbolModel.BidDirection);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// Swaps Up and Down and leaves Same unchanged. Any other enum value throws, with the
        /// offending value attached to the exception.
        /// </summary>
        private TrendDirection InvertTrendDirection(TrendDirection trendDirection) {
            switch (trendDirection) {
                case TrendDirection.Up:
                    return TrendDirection.Down;
                case TrendDirection.Down:
                    return TrendDirection.Up;
                case TrendDirection.Same:
                    return TrendDirection.Same;
                default:
                    throw new ArgumentOutOfRangeException(nameof(trendDirection), trendDirection, null);
            }
        }

        public override void Dispose() {
            // Removes the same Invalidate method group for both events, mirroring the
            // constructor's subscriptions.
            _symbolModel.BidDirectionChanged -= Invalidate;
            _symbolModel.AskDirectionChanged -= Invalidate;
            base.Dispose();
        }
    }
}
