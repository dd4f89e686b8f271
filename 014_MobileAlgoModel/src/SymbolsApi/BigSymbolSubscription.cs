/*
 * Keeps a live quote subscription for one symbol name and follows the symbol repository's ready
 * state. When the repository becomes ready, it looks up the model, attaches to its quote changes
 * and subscribes to spot quotes; when it stops being ready, it drops both. Initialized fires once,
 * either when both bid and ask have arrived or when a lookup ends without a model. After that,
 * every quote change raises QuotesChanged. Bid and Ask are NaN while there is no model.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;

namespace Mobile.AlgoModel.SymbolsApi
{
    [Export(InstanceKind.PerDependency, typeof(IBigSymbolSubscription))]
    public class BigSymbolSubscription : IBigSymbolSubscription, IIsReadyChangedListener
    {
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ISymbolRepository _symbolRepository;
        /// <summary>
        /// This field and the model field are set together in EndUpdateSubscription and cleared
        /// together in RemoveSubscription, which uses the model field as its guard.
        /// </summary>
        private ISubscription _subscription;
        private ISymbol _symbolModel;

        public BigSymbolSubscription(
            string symbolName,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            ISymbolRepository symbolRepository,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            SymbolName = symbolName;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _symbolRepository = symbolRepository;
            _cancellationToken = privateCancellationTokenFactory.Create();

            // Registering does not call the handler, so the first lookup is started directly
            // below.
            _symbolRepository.IsReadyChangedEvent.AddListener(this, verifyListenerIsUnique: true);
            BeginUpdateSubscription();
        }

        public string SymbolName { get; }

        public bool IsInitialized { get; private set; }

        public double Bid => _symbolModel?.Bid.ToDoubleOrNaN() ?? double.NaN;

        public double Ask => _symbolModel?.Ask.ToDoubleOrNaN() ?? double.NaN;

        public event Action Initialized;

        public event Action<IBigSymbolSubscription> QuotesChanged;

        void IIsReadyChangedListener.OnIsReadyChanged(IReadyStatusProvider sender)
        {
            if (sender.IsReady)
            {
                BeginUpdateSubscription();
                return;
            }
            RemoveSubscription();
        }
        
        private void BeginUpdateSubscription()
        {
            // After Dispose, a later ready notification starts no new lookup.
            if(_cancellationToken.IsCanceled)
                return;
            _symbolRepository.GetSymbolModelByName(SymbolName, _cancellationToken.PublicToken).OnCompleted(EndUpdateSubscription);
        }

        private void EndUpdateSubscription(GetSymbolModelPromiseResult result)
        {
            if (result.Succeed)
            {
                // Any previous model and subscription are dropped first, so the handler is never
                // attached twice and the old quote subscription is released.
                RemoveSubscription();
                _symbolModel = result.SymbolModel;
                _symbolModel.QuotesChanged += OnQuotesChanged;
                _subscription = _spotQuoteSubscriptionManager.SubscribeToSymbols(_symbolModel.AsArray());
            }
            // This runs even when the lookup failed; with no model, TryCompleteInitialization
            // completes at once, so Initialized fires while Bid and Ask are NaN.
            if (!IsInitialized)
                TryCompleteInitialization();
        }

        private void TryCompleteInitialization()
        {
            // Because && binds tighter than ||, this reads as "no model, or both bid and ask
            // received".
            if(_symbolModel==null || _symbolModel.IsBidReceived && _symbolModel.IsAskReceived)
            {
                IsInitialized = true;
                Initialized.Raise();
            }
        }
        
        private void RemoveSubscription()
        {
            if(_symbolModel==null)
                return;
            
            _symbolModel.QuotesChanged -= OnQuotesChanged;
            _symbolModel = null;

            _subscription.Unsubscribe();
            _subscription = null;
        }

        private void OnQuotesChanged(QuoteType quoteType)
        {
            // Until both sides have arrived, quote changes only retry initialization, and the
            // change that completes it raises Initialized but not QuotesChanged.
            if(!IsInitialized)
            {
                TryCompleteInitialization();
                return;
            }
            QuotesChanged.Raise(this);
        }

        public void Dispose()
        {
            // Dropping the subscription and the listener before cancelling keeps ready events and
            // quote changes from reaching this object after disposal.
            RemoveSubscription();
            _symbolRepository.IsReadyChangedEvent.RemoveListener(this);
            _cancellationToken.Cancel();
        }
    }
}
