/*
 * Computes, on the main thread, the price that the current pips value corresponds to relative to
 * the entry price, for the current symbol and trade side. All four inputs are read at calculation
 * time and not cached, so each change handler only needs to invalidate. Dispose detaches every
 * handler.
 */
using Common.Domain;
using Common.Domain.Protection;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Protections
{
    [Export(InstanceKind.PerDependency, typeof(IEstimatedPriceValueSource))]
    public class EstimatedPriceValueSource : ValueSource<decimal?>, IEstimatedPriceValueSource
    {
        private readonly IPipsValueProvider _pipsValueProvider;
        private readonly IEntryPriceValueSource _entryPriceValueSource;
        private readonly IContext<TradeSide> _tradeSideContext;
        private readonly IContext<Common.Domain.Symbols.ISymbol> _symbolContext;

        public EstimatedPriceValueSource(IEntryPriceValueSource entryPriceValueSource, IPipsValueProvider pipsValueProvider,
            IContext<TradeSide> tradeSideContext, IContext<Common.Domain.Symbols.ISymbol> symbolContext)
            : base(ThreadKind.Main)
        {
            _entryPriceValueSource = entryPriceValueSource;
            _pipsValueProvider = pipsValueProvider;
            _tradeSideContext = tradeSideContext;
            _symbolContext = symbolContext;

            // The entry price source raises Invalidated and is routed through a small handler; the
            // other three inputs are wired straight to Invalidate.
            _entryPriceValueSource.Invalidated += OnEntryPriceInvalidated;
            _pipsValueProvider.PipsChanged += Invalidate;
            _tradeSideContext.ValueChanged += Invalidate;
            _symbolContext.ValueChanged += Invalidate;
        }

        private void OnEntryPriceInvalidated()
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            var entryPriceOrNull = _entryPriceValueSource.Value;
            // With no entry price there is nothing to offset from, so the estimate is null instead
            // of being computed from zero.
            if (entryPriceOrNull == null)
            {
                return null;
            }

            var entryPrice = entryPriceOrNull.Value;

            var symbol = _symbolContext.Value;
            var tradeSide = _tradeSideContext.Value;
            // The digits info comes from the symbol current at this moment, so a symbol switch
            // changes the result on the next read after invalidation.
            return PriceCalculationService.CalculatePriceService(_pipsValueProvider.PipsValue, tradeSide, symbol.DigitsInfo, entryPrice);
        }

        /// <summary>
        /// Without this, the four inputs keep this object reachable through their handlers and keep
        /// invalidating it.
        /// </summary>
        public void Dispose()
        {
            _entryPriceValueSource.Invalidated -= OnEntryPriceInvalidated;
            _pipsValueProvider.PipsChanged -= Invalidate;
            _tradeSideContext.ValueChanged -= Invalidate;
            _symbolContext.ValueChanged -= Invalidate;
        }
    }
}
