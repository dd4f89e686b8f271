using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Converts through a chain of symbols, holding a quote subscription on them until disposed.
    /// Walking the chain from the source asset, a symbol whose base asset is the current one is
    /// crossed at its bid (the base is sold), and a symbol whose quote asset is the current one at
    /// its ask (the base is bought). Without a chain the assets are the same and the rate is 1.
    /// The rate is known only while every quote on the way has been received.
    /// </summary>
    public sealed class AssetExchanger : IAssetExchanger, IQuotesChangedListener, IDisposable
    {
        private readonly Event<IExchangeRateChangedListener> _exchangeRateChangedEvent = new Event<IExchangeRateChangedListener>();
        private readonly Event<ICanExchangeChangedListener> _canExchangeChangedEvent = new Event<ICanExchangeChangedListener>();
        private readonly IAsset _fromAsset;
        private readonly IAsset _toAsset;
        private readonly IReadOnlyCollection<ISymbol> _symbols;
        private readonly ISubscription _subscription;
        private decimal? _exchangeRate;

        public AssetExchanger(IAsset fromAsset, IAsset toAsset, IReadOnlyCollection<ISymbol> symbols,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager)
        {
            _fromAsset = fromAsset;
            _toAsset = toAsset;
            _symbols = symbols;

            foreach (var symbol in _symbols)
            {
                symbol.QuotesChangedEvent.AddListener(this, true);
            }

            if (_symbols.Count > 0)
            {
                _subscription = spotQuoteSubscriptionManager.SubscribeToSymbols(_symbols);
            }

            _exchangeRate = CalculateExchangeRate();
        }

        public IEvent<IExchangeRateChangedListener> ExchangeRateChangedEvent => _exchangeRateChangedEvent;

        public bool CanExchange => _exchangeRate.HasValue;

        public IEvent<ICanExchangeChangedListener> CanExchangeChangedEvent => _canExchangeChangedEvent;

        public IEnumerable<ISymbol> RelatedSymbols => _symbols;

        /// <summary>
        /// Precondition: CanExchange is true.
        /// </summary>
        public decimal Exchange(decimal value)
        {
            if (!_exchangeRate.HasValue)
                throw new InvalidOperationException($"No rate from {_fromAsset.Name} to {_toAsset.Name} yet. Use CanExchange property to avoid this error");

            return value * _exchangeRate.Value;
        }

        public void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
        {
            var newExchangeRate = CalculateExchangeRate();
            if (newExchangeRate == _exchangeRate)
                return;

            var canExchangeChanged = newExchangeRate.HasValue != _exchangeRate.HasValue;
            _exchangeRate = newExchangeRate;

            if (canExchangeChanged)
                _canExchangeChangedEvent.ForEachListener(listener => listener.OnCanExchangeChanged());
            _exchangeRateChangedEvent.ForEachListener(listener => listener.OnExchangeRateChanged(this));
        }

        private decimal? CalculateExchangeRate()
        {
            var currentAssetId = _fromAsset.AssetId;
            var rate = 1m;

            foreach (var symbol in _symbols)
            {
                if (symbol.BaseAsset.AssetId == currentAssetId)
                {
                    if (!symbol.Bid.HasValue || symbol.Bid.Value.Value <= 0)
                        return null;
                    rate *= symbol.Bid.Value.Value;
                    currentAssetId = symbol.QuoteAsset.AssetId;
                }
                else if (symbol.QuoteAsset.AssetId == currentAssetId)
                {
                    if (!symbol.Ask.HasValue || symbol.Ask.Value.Value <= 0)
                        return null;
                    rate /= symbol.Ask.Value.Value;
                    currentAssetId = symbol.BaseAsset.AssetId;
                }
                else
                {
                    return null;
                }
            }

            return currentAssetId == _toAsset.AssetId ? rate : (decimal?)null;
        }

        public void Dispose()
        {
            foreach (var symbol in _symbols)
            {
                symbol.QuotesChangedEvent.RemoveListener(this);
            }

            _subscription?.Unsubscribe();
        }
    }
}
