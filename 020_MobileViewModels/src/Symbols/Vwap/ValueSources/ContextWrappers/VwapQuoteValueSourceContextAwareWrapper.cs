/*
 * Supplies a quote for one market depth side from an inner value source made by the
 * VWAP-with-spot-fallback factory, and keeps that quote in step with a symbol context and a size
 * context. The inner source is created for the contexts' current values. Whenever either context
 * changes, the wrapper disposes that source, creates a new one and invalidates itself, so the next
 * read of Value uses the new source. Invalidations of the inner source are forwarded, so consumers
 * see one stable value source while the inner one is swapped. The before and after events bracket
 * each swap.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Quotes.Vwap;
using Common.Domain.ValueSources;
using Common.ViewModels.Extensions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers
{
    public class VwapQuoteValueSourceContextAwareWrapper : ValueSourcePerDependency<Quote?>,
        IVwapQuoteValueSourceContextAwareWrapper
    {
        private readonly IVwapWithSpotQuoteFallbackValueSourceFactory _vwapWithSpotQuoteFallbackValueSourceFactory;
        private readonly ISymbolContext _symbolContext;
        private readonly ISizeContext _sizeContext;
        private readonly MarketDepthQuoteType _marketDepthQuoteType;
        /// <summary>
        /// Set by the constructor and replaced on every context change; only the current instance
        /// has this wrapper's handler attached.
        /// </summary>
        private IValueSourcePerDependency<Quote?> _vwapQuotesValueSource;
        private bool _isDisposed;

        public VwapQuoteValueSourceContextAwareWrapper(
            IVwapWithSpotQuoteFallbackValueSourceFactory vwapWithSpotQuoteFallbackValueSourceFactory, 
            ISymbolContext symbolContext, ISizeContext sizeContext, MarketDepthQuoteType marketDepthQuoteType)
            : base(ThreadKind.NotImportant)
        {
            _vwapWithSpotQuoteFallbackValueSourceFactory = vwapWithSpotQuoteFallbackValueSourceFactory;
            _symbolContext = symbolContext;
            _sizeContext = sizeContext;
            _marketDepthQuoteType = marketDepthQuoteType;

            // Both contexts share one handler, so a change to either recreates the inner source
            // with both current values.
            _sizeContext.ValueChanged += OnContextValueChanged;
            _symbolContext.ValueChanged += OnContextValueChanged;
            
            UpdateInnerValueSource();
        }

        public event Action BeforeRecreateInnerValueSource;
        
        public event Action AfterRecreateInnerValueSource;

        private void OnInnerValueSourceInvalidated()
        {
            Invalidate();
        }

        private void OnContextValueChanged()
        {
            if (_isDisposed)
            {
                return;
            }
            
            // Order matters here. The before event fires while the old inner source still exists,
            // and invalidation happens only after the new one is attached. The after event fires
            // once a read of Value would use the new source.
            BeforeRecreateInnerValueSource.Raise();
            UpdateInnerValueSource();
            Invalidate();
            AfterRecreateInnerValueSource.Raise();
        }

        private void UpdateInnerValueSource()
        {
            // Skipped only on the constructor's call, when no inner source exists yet; later calls
            // unhook before disposing, so the replaced source cannot invalidate this wrapper.
            if (_vwapQuotesValueSource != null)
            {
                _vwapQuotesValueSource.Invalidated -= OnInnerValueSourceInvalidated;
                _vwapQuotesValueSource.Dispose();
            }
           
            _vwapQuotesValueSource = _vwapWithSpotQuoteFallbackValueSourceFactory.CreateWithLiveSubscription(_symbolContext.Value,
                _sizeContext.Value, _marketDepthQuoteType);
            _vwapQuotesValueSource.Invalidated += OnInnerValueSourceInvalidated;
        }
        
        protected override Quote? CalculateValue()
        {
            return _vwapQuotesValueSource.Value;
        }
        
        public override void Dispose()
        {
            _sizeContext.ValueChanged -= OnContextValueChanged;
            _symbolContext.ValueChanged -= OnContextValueChanged;
            _vwapQuotesValueSource.Invalidated -= OnInnerValueSourceInvalidated;
            _vwapQuotesValueSource.Dispose();
            base.Dispose();
            // Checked by the context handler, which returns without recreating anything once this
            // is set.
            _isDisposed = true;
        }
    }
}
