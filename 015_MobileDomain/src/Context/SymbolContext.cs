/*
 * Wraps a symbol and forwards its readiness, quote, update and ask and bid direction notifications
 * through its own events, so listeners stay attached while the symbol underneath changes.
 * OnValueChanged moves all five subscriptions from the old symbol to the new one, and Dispose
 * removes them from the current symbol.
 */
namespace Mobile.Domain.Context
{
    using System;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Extensions;
    using Common.Domain.Equality;
    using Common.Domain.Extensions;
    using Common.Domain.Listeners;
    using Common.Domain.Symbols;
    using Common.Domain.Symbols.Quotes;

    [Export(InstanceKind.PerLifetimeScope, typeof(ISymbolContext), typeof(IContext<ISymbol>))]
    public sealed class SymbolContext : Context<ISymbol>, ISymbolContext, IUpdatedEventListener, IDisposable
    {
        public SymbolContext(ISymbol value) 
            : base(value)
        {
            SubscribeToSymbol();
        }

        public event Action<QuoteType> QuotesChanged;
        public event Action IsReadyChanged;
        public event Action Updated;
        public event Action AskDirectionChanged;
        public event Action BidDirectionChanged;

        /// <summary>
        /// Public because it implements IUpdatedEventListener, and the symbol's UpdatedEvent calls
        /// it on this context, which is registered as a listener rather than as a delegate.
        /// </summary>
        public void OnUpdated()
        {
            Updated.Raise();
        }

        private void OnIsReadyChanged()
        {
            IsReadyChanged.Raise();
        }

        protected override void OnValueChanged(ISymbol oldValue, ISymbol newValue)
        {
            base.OnValueChanged(oldValue, newValue);

            if (oldValue != null)
            {
                UnsubscribeFromSymbol(oldValue);
            }

            SubscribeToSymbol();
        }

        private void SubscribeToSymbol()
        {
            Value.IsReadyChanged += OnIsReadyChanged;
            Value.QuotesChanged += OnQuotesChanged;
            Value.UpdatedEvent.AddListener(this, true);
            Value.AskDirectionChanged += OnAskDirectionChanged;
            Value.BidDirectionChanged += OnBidDirectionChanged;
            
            // After attaching, IsReadyChanged and QuotesChanged with QuoteType.All are raised at
            // once, so listeners re-read readiness and every quote of the new symbol. The
            // direction and Updated events are not replayed.
            OnIsReadyChanged();
            OnQuotesChanged(QuoteType.All);
        }

        private void OnAskDirectionChanged()
        {
            AskDirectionChanged.Raise();
        }

        private void OnBidDirectionChanged()
        {
            BidDirectionChanged.Raise();
        }

        private void OnQuotesChanged(QuoteType quoteType)
        {
            QuotesChanged.Raise(quoteType);
        }
        
        /// <summary>
        /// Must undo every subscription made in SubscribeToSymbol, or the old symbol would keep
        /// forwarding its events after a swap.
        /// </summary>
        private void UnsubscribeFromSymbol(ISymbol symbol)
        {
            symbol.IsReadyChanged -= OnIsReadyChanged;
            symbol.QuotesChanged -= OnQuotesChanged;
            symbol.UpdatedEvent.RemoveListener(this);
            symbol.AskDirectionChanged -= OnAskDirectionChanged;
            symbol.BidDirectionChanged -= OnBidDirectionChanged;
        }

        public void Dispose()
        {
            UnsubscribeFromSymbol(Value);
        }
    }
}
