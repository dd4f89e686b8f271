/*
 * Exposes the GSL distance for whichever symbol the symbol context currently holds, by owning one
 * inner per-symbol distance source and forwarding its value. When the context changes symbol, the
 * inner source is unsubscribed, disposed and replaced with a fresh one from the factory. The
 * wrapper then invalidates so that readers pick up the new symbol. Inner invalidations are relayed
 * as this wrapper's own, and Dispose detaches both subscriptions and disposes the inner source.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources
{
    using Common.Domain.Symbols;
    using Core.Container;
    using Core.Framework.Extension.Threading;
    using Mobile.Domain.Context;
    using global::System;
    using Common.Domain.ValueSources;

    public class CurrentGslDistanceValueSourceWrapper : ValueSource<decimal?>, ICurrentGslDistanceValueSourceWrapper
    {
        private readonly IFactory<ISymbol, ICurrentGslDistanceValueSource> _gslDistanceScheduleMultiplierValueSourceFactory;
        /// <summary>
        /// Owned by this wrapper and replaced on every symbol change, so it is not readonly.
        /// </summary>
        private ICurrentGslDistanceValueSource _currentGslDistanceValueSource;
        private readonly ISymbolContext _symbolContext;

        public CurrentGslDistanceValueSourceWrapper(ISymbolContext symbolContext, IFactory<ISymbol, ICurrentGslDistanceValueSource> gslDistanceScheduleMultiplierValueSourceFactory)
            : base(ThreadKind.UI)
        {
            _symbolContext = symbolContext;
            _gslDistanceScheduleMultiplierValueSourceFactory = gslDistanceScheduleMultiplierValueSourceFactory;

            // Built for the symbol the context holds at construction time.
            _currentGslDistanceValueSource = _gslDistanceScheduleMultiplierValueSourceFactory.Create(SymbolModel);

            _currentGslDistanceValueSource.Invalidated += OnCurrentGslDistanceInvalidated;
            _symbolContext.ValueChanged += OnSymbolChanged;
        }

        private ISymbol SymbolModel => _symbolContext.Value;

        private void OnCurrentGslDistanceInvalidated()
        {
            Invalidate();
        }

        private void OnSymbolChanged()
        {
            // Unsubscribing before disposing stops the old source from raising Invalidated into
            // this wrapper after it has been replaced.
            _currentGslDistanceValueSource.Invalidated -= OnCurrentGslDistanceInvalidated;
            _currentGslDistanceValueSource.Dispose();
            _currentGslDistanceValueSource = _gslDistanceScheduleMultiplierValueSourceFactory.Create(SymbolModel);
            _currentGslDistanceValueSource.Invalidated += OnCurrentGslDistanceInvalidated;
            // The new source's value has not been read yet, so the wrapper itself must go stale to
            // make readers fetch it.
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            // Read afresh on each recalculation, so this is null whenever the inner source has no
            // schedule or its repository is not ready.
            return _currentGslDistanceValueSource.Value;
        }

        public void Dispose()
        {
            _currentGslDistanceValueSource.Invalidated -= OnCurrentGslDistanceInvalidated;
            _symbolContext.ValueChanged -= OnSymbolChanged;
            _currentGslDistanceValueSource.Dispose();
        }
    }
}
