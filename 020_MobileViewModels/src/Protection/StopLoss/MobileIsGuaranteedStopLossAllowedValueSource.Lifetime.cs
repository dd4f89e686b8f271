/*
 * Keeps this value source subscribed to whichever symbol the symbol context currently holds. When
 * the context changes, it moves its IsGuaranteedStopLossAllowedChanged handler from the old symbol
 * to the new one and invalidates. A flag change on the subscribed symbol also invalidates. Dispose
 * removes both the context and the symbol subscriptions.
 */
using Common.Domain.Symbols;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Protection.StopLoss
{
    /// <summary>
    /// Follows the symbol of the context and that symbol's guaranteed stop-loss flag.
    /// </summary>
    internal partial class MobileIsGuaranteedStopLossAllowedValueSource
    {
        /// <summary>
        /// Remembered so the handler can be removed from the old symbol after the context has moved
        /// on.
        /// </summary>
        private ISymbol _subscribedSymbol;

        public MobileIsGuaranteedStopLossAllowedValueSource(ISymbolContext symbolContext)
            : base(ThreadKind.Main)
        {
            _symbolContext = symbolContext;
            _symbolContext.ValueChanged += OnSymbolChanged;
            SubscribeToSymbol();
        }

        private void OnSymbolChanged()
        {
            SubscribeToSymbol();
            Invalidate();
        }

        /// <summary>
        /// Moves the subscription from the previous symbol to the current one.
        /// </summary>
        private void SubscribeToSymbol()
        {
            // Unsubscribing first means a repeated call never leaves two handlers on the same
            // symbol.
            UnsubscribeFromSymbol();

            _subscribedSymbol = _symbolContext.Value;
            // A null symbol leaves no subscription; only the context can trigger invalidation
            // then.
            if (_subscribedSymbol != null)
            {
                _subscribedSymbol.IsGuaranteedStopLossAllowedChanged += Invalidate;
            }
        }

        private void UnsubscribeFromSymbol()
        {
            if (_subscribedSymbol != null)
            {
                _subscribedSymbol.IsGuaranteedStopLossAllowedChanged -= Invalidate;
                _subscribedSymbol = null;
            }
        }

        public override void Dispose()
        {
            _symbolContext.ValueChanged -= OnSymbolChanged;
            UnsubscribeFromSymbol();
            base.Dispose();
        }
    }
}
