/*
 * Tracks the daily price change for whichever symbol the symbol context currently holds, as a
 * value source on the UI thread. It keeps one inner daily-change source from the price deviation
 * factory and passes on that source's value and invalidations. When the context's symbol changes,
 * it unsubscribes and disposes the inner source, builds a new one for the new symbol, and
 * invalidates itself so readers recompute. Dispose detaches from the context and releases the
 * current inner source.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes.ValueSources;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Symbols.DailyChange
{
    [Export(InstanceKind.PerDependency, typeof(IDailyChangeValueSource))]
    public class DailyChangeContextValueSource : ValueSource<PriceDeviation?>, IDailyChangeValueSource,
        IDailyChangeContextValueSource
    {
        private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;
        private readonly ISymbolContext _symbolContext;
        private IValueSourcePerDependency<PriceDeviation?> _innerValueSource;

        public DailyChangeContextValueSource(ISymbolContext symbolContext,
            IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory) : base(ThreadKind.UI)
        {
            _symbolContext = symbolContext;
            _priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;
            _symbolContext.ValueChanged += OnSymbolChanged;
            InitializeInnerValueSource();
        }

        private void OnSymbolChanged()
        {
            // Order matters. The old source must be released before InitializeInnerValueSource
            // overwrites the field, or the old source would stay subscribed and never be disposed.
            DisposeInnerValueSource();
            InitializeInnerValueSource();
            // The replacement's value differs from the old one, so readers are invalidated even if
            // the new source has not signalled yet.
            Invalidate();
        }

        private void InitializeInnerValueSource()
        {
            _innerValueSource = _priceDeviationValueSourceFactory.CreateDailyChange(_symbolContext.Value);
            _innerValueSource.Invalidated += OnInnerValueSourceInvalidated;
        }

        private void DisposeInnerValueSource()
        {
            // Unsubscribing before disposal stops a late Invalidated from the old source from
            // reaching this object.
            _innerValueSource.Invalidated -= OnInnerValueSourceInvalidated;
            _innerValueSource.Dispose();
        }

        private void OnInnerValueSourceInvalidated()
        {
            Invalidate();
        }

        protected override PriceDeviation? CalculateValue()
        {
            // No value is cached here; each calculation reads the inner source, which may give
            // null.
            return _innerValueSource.Value;
        }

        public void Dispose()
        {
            _symbolContext.ValueChanged -= OnSymbolChanged;
            DisposeInnerValueSource();
        }
    }
}
