/*
 * Converts a nullable amount in a quote asset into the deposit asset on the UI thread. It
 * recalculates when the inner amount invalidates and when the exchanger reports a change. On
 * dispose it releases both the exchanger it created and the inner source it was given.
 */
using Common.Domain.Exchangers;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.ValueSources.Profit
{
    public sealed class ExchangedToDepositAssetValueSource : ValueSourcePerDependency<decimal?>,
        IDeferExchangerChangedListener
    {
        private readonly IDeferExchanger _exchanger;

        private readonly IValueSourcePerDependency<decimal?> _innerSource;

        public ExchangedToDepositAssetValueSource(IDepositDeferExchangerFactory exchangerFactory,
            IAsset quoteAsset, IValueSourcePerDependency<decimal?> innerSource) : base(ThreadKind.UI)
        {
            _innerSource = innerSource;

            _exchanger = exchangerFactory.CreateExchangerToDepositAssetFrom(quoteAsset);
            _exchanger.ChangedEvent.AddListener(this, true);
            _innerSource.Invalidated += OnInnerSourceInvalidated;
        }

        private void OnInnerSourceInvalidated()
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            // When no rate is available the result is null and the inner source is not read; a
            // null inner amount also stays null.
            if (!_exchanger.CanExchange)
            {
                return null;
            }

            var calculatedValue = _innerSource.Value;

            return calculatedValue == null
                ? (decimal?)null
                : _exchanger.Exchange(calculatedValue.Value);
        }

        /// <summary>
        /// Listeners and the Invalidated handler are removed before each dependency is disposed,
        /// and the base is disposed last.
        /// </summary>
        public override void Dispose()
        {
            _exchanger.ChangedEvent.RemoveListener(this);

            _exchanger.Dispose();

            _innerSource.Invalidated -= OnInnerSourceInvalidated;
            _innerSource.Dispose();

            base.Dispose();
        }

        public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
        {
            Invalidate();
        }
    }
}
