/*
 * Defers building a real exchanger until the deposit asset is known, then forwards every call to
 * it. The constructor listens to the deposit asset provider; once the provider is ready,
 * TryToCreateDeferExchanger builds the inner exchanger once, subscribes to its changes and relays
 * its related-symbols result into a promise handed out earlier. Until then, CanExchange and
 * IsFaulted are false, ExchangeRate is null and Exchange throws. Dispose cancels the private
 * token, detaches from the provider and the inner exchanger, and disposes the inner one.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Assets;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Symbols.Exchangers.Defer;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Exchangers
{
    public class DepositDeferExchangerWrapper : IDeferExchanger, IDeferExchangerChangedListener, IIsReadyChangedListener
    {
        /// <summary>
        /// Listeners are told whenever the inner exchanger is created or reports a change, and the
        /// wrapper passes itself as the sender.
        /// </summary>
        private readonly Event<IDeferExchangerChangedListener> _changedEvent = new Event<IDeferExchangerChangedListener>();

        #region Fields

        private readonly IAsset _asset;
        private readonly IDeferExchangerFactory _deferExchangerFactory;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly ExchangeDirection _exchangeDirection;
        /// <summary>
        /// Handed to callers of GetRelatedSymbols before the inner exchanger exists, and completed
        /// with the inner exchanger's result once it does.
        /// </summary>
        private readonly Promise<GetRelatedSymbolsPromiseResult> _getRelatedSymbolPromise;
        private readonly IPrivateCancellationToken _privateCancellationToken;

        private readonly ITradingAccountInfo _trader;
        /// <summary>
        /// Null until the deposit asset provider is ready, and set at most once.
        /// </summary>
        private IDeferExchanger _internalDeferExchanger;

        #endregion

        public DepositDeferExchangerWrapper(ExchangeDirection exchangeDirection, IAsset asset, ITradingAccountInfo trader, IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                            IDeferExchangerFactory deferExchangerFactory,
                                            IDepositAssetProvider depositAssetProvider)
        {
            _exchangeDirection = exchangeDirection;
            _asset = asset;
            _deferExchangerFactory = deferExchangerFactory;
            _depositAssetProvider = depositAssetProvider;
            _trader = trader;

            // Subscribed before the first creation attempt, so a provider that becomes ready later
            // still triggers TryToCreateDeferExchanger.
            _depositAssetProvider.IsReadyChangedEvent.AddListener(this, true);

            _privateCancellationToken = privateCancellationTokenFactory.Create();
            // The promise is created on the private token, which Dispose cancels.
            _getRelatedSymbolPromise = new Promise<GetRelatedSymbolsPromiseResult>(_privateCancellationToken.PublicToken);

            TryToCreateDeferExchanger();
        }

        #region IDeferExchanger implementation

        public bool CanExchange => _internalDeferExchanger?.CanExchange ?? false;

        public IEvent<IDeferExchangerChangedListener> ChangedEvent => _changedEvent;

        public bool IsFaulted => _internalDeferExchanger?.IsFaulted ?? false;

        /// <summary>
        /// Callers should check CanExchange first, because there is nothing to convert with before
        /// the deposit asset is ready.
        /// </summary>
        public decimal Exchange(decimal value)
        {
            if (_internalDeferExchanger != null)
            {
                return _internalDeferExchanger.Exchange(value);
            }
            throw new InvalidOperationException("Could not use exchanger, DepositAsset is null. Use CanExchange property to avoid this error");
        }

        public IPromise<GetRelatedSymbolsPromiseResult> GetRelatedSymbols()
            {
                // Before creation, this returns the wrapper's own promise, which completes later
                // from the inner exchanger; afterwards, callers get the inner exchanger's promise
                // directly.
                return _internalDeferExchanger == null ? _getRelatedSymbolPromise : _internalDeferExchanger.GetRelatedSymbols();
            }

            public string GetTroubleshootingState()
            {
                return $"CanExchange: {CanExchange}, _internalDeferExchanger state: {_internalDeferExchanger?.GetTroubleshootingState()}";
            }

            public decimal? ExchangeRate => _internalDeferExchanger?.ExchangeRate;

        #endregion
        public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
        {
            RaiseChanged();
        }

        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            TryToCreateDeferExchanger();
        }
        
        private void RaiseChanged()
        {
            _changedEvent.ForEachListener(listener => listener.OnDeferExchangerChanged(this));
        }

        private void TryToCreateDeferExchanger()
        {
            // The null check makes repeated ready notifications harmless: only the first one after
            // the provider becomes ready builds an exchanger.
            if (_depositAssetProvider.IsNotReady() || _internalDeferExchanger != null) return;

            var depositAsset = _depositAssetProvider.DepositAsset;
            _internalDeferExchanger = CreateInternalDeferExchanger(depositAsset);

            // Inner changes reach OnDeferExchangerChanged, which re-raises them with the wrapper
            // as the sender.
            _internalDeferExchanger.ChangedEvent.AddListener(this, true);
            // Relays the inner result into the promise already handed out, so early callers of
            // GetRelatedSymbols receive the same outcome.
            _internalDeferExchanger.GetRelatedSymbols().OnCompleted(result =>
            {
                _getRelatedSymbolPromise.RaiseCompleted(result);
            });
            // Notifies listeners that CanExchange, ExchangeRate and the other members may now have
            // values.
            RaiseChanged();
        }

        private IDeferExchanger CreateInternalDeferExchanger(IAsset depositAsset)
        {
            // ToDepositAssetFrom passes the wrapped asset first and the deposit asset second;
            // FromDepositAssetTo swaps them; any other value throws.
            switch (_exchangeDirection)
            {
                case ExchangeDirection.ToDepositAssetFrom:
                    return _deferExchangerFactory.CreateExchanger(_asset, depositAsset, _trader);
                case ExchangeDirection.FromDepositAssetTo:
                    return _deferExchangerFactory.CreateExchanger(depositAsset, _asset, _trader);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }


        public void Dispose()
        {
            _privateCancellationToken.Cancel();

            _depositAssetProvider.IsReadyChangedEvent.RemoveListener(this);

            // The inner exchanger exists only if the provider became ready; it is owned by this
            // wrapper and disposed with it.
            if (_internalDeferExchanger != null)
            {
                _internalDeferExchanger.ChangedEvent.RemoveListener(this);
                _internalDeferExchanger.Dispose();
            }
        }
    }
}
