/*
 * Wraps a per-symbol stop loss state source that the factory builds for the context's current
 * symbol, and passes its invalidations on as this source's own. The constructor subscribes to
 * symbol changes and builds the first inner source. Each rebuild goes through
 * RecreateStopLossStateValueSource, which drops the old inner source before creating the next one.
 * Dispose unhooks the context first, then tears down the inner source, then calls the base.
 */
using Common.Domain.Protection.StopLoss;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Protection.StopLoss
{
    /// <summary>
    /// Follows the symbol of the context: each symbol switch replaces the inner per-symbol source.
    /// </summary>
    public partial class SymbolContextStopLossStateValueSource
    {
        public SymbolContextStopLossStateValueSource(
            ISymbolContext symbolContext,
            IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource,
            IFactory<Common.Domain.Symbols.ISymbol, IStopLossStateValueSource> stopLossStateValueSourceFactory)
            : base(ThreadKind.Main)
        {
            _symbolContext = symbolContext;
            _isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;
            _stopLossStateValueSourceFactory = stopLossStateValueSourceFactory;

            _symbolContext.ValueChanged += OnSymbolContextValueChanged;

            // Until this call returns, the field is still null, which
            // DisposeStopLossStateValueSource accepts on this first run.
            RecreateStopLossStateValueSource();
        }

        /// <summary>
        /// The previous inner source is unsubscribed and disposed first, so the old symbol can no
        /// longer invalidate this source.
        /// </summary>
        private void RecreateStopLossStateValueSource()
        {
            DisposeStopLossStateValueSource();

            _stopLossStateValueSource = _stopLossStateValueSourceFactory.Create(_symbolContext.Value);
            _stopLossStateValueSource.Invalidated += OnStopLossStateValueSourceInvalidated;
        }

        private void OnStopLossStateValueSourceInvalidated()
        {
            Invalidate();
        }

        private void DisposeStopLossStateValueSource()
        {
            // Null on the first recreate and again after a dispose, so both paths can call this
            // more than once.
            if (_stopLossStateValueSource == null)
            {
                return;
            }

            _stopLossStateValueSource.Invalidated -= OnStopLossStateValueSourceInvalidated;
            _stopLossStateValueSource.Dispose();
            _stopLossStateValueSource = null;
        }

        public override void Dispose()
        {
            _symbolContext.ValueChanged -= OnSymbolContextValueChanged;
            DisposeStopLossStateValueSource();
            base.Dispose();
        }
    }
}
