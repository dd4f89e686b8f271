/*
 * Fetches, once per request, the rate for converting one unit of an asset into the deposit asset.
 * GetExchangeRateAsync creates a defer exchanger, subscribes to its changes and checks it at once;
 * as soon as it can exchange, the rate is computed, the exchanger is unsubscribed and disposed,
 * and the callback is invoked.
 */
using Common.Domain.Exchangers;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers.Defer;
using Core.Container.Attributes;
using System;

namespace Mobile.AlgoModel
{
    [Export(InstanceKind.Single, typeof(IExchangeRateProvider))]
    public class ExchangeRateProvider : IExchangeRateProvider, IDisposable, IDeferExchangerChangedListener
    {
        private readonly IDepositDeferExchangerFactory _depositDeferExchangerFactory;
        private IDeferExchanger _deferExchanger;
        private Action<decimal> _callback;

        public ExchangeRateProvider(IDepositDeferExchangerFactory depositDeferExchangerFactory)
        {
            _depositDeferExchangerFactory = depositDeferExchangerFactory;
        }

        public void GetExchangeRateAsync(IAsset fromAsset, Action<decimal> callback)
        {
            // A second call replaces callback and exchanger; the earlier exchanger, once it
            // notifies, fails the identity check below and is released.
            _callback = callback;
            _deferExchanger = _depositDeferExchangerFactory.CreateExchangerToDepositAssetFrom(fromAsset);
            _deferExchanger.ChangedEvent.AddListener(this, true);

            // Handles an exchanger that can already exchange; otherwise the rate arrives on a
            // later ChangedEvent.
            OnDeferExchangerChanged(_deferExchanger);
        }

        public void Dispose()
        {
            if (_deferExchanger == null)
            {
                return;
            }

            _deferExchanger.ChangedEvent.RemoveListener(this);
            _deferExchanger.Dispose();
        }

        public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
        {
            if (deferExchanger != _deferExchanger)
            {
                deferExchanger.ChangedEvent.RemoveListener(this);
                deferExchanger.Dispose();
                return;
            }

            // Not ready yet: stay subscribed and wait for the next change.
            if (!deferExchanger.CanExchange)
            {
                return;
            }

            var rate = deferExchanger.Exchange(1);
            deferExchanger.ChangedEvent.RemoveListener(this);
            deferExchanger.Dispose();
            // Clearing the field makes Dispose a no-op afterwards and routes any later
            // notification from this exchanger to the release branch.
            _deferExchanger = null;
            _callback(rate);
        }
    }
}
