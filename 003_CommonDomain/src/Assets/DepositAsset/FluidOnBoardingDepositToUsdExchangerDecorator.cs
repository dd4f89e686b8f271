using System;
using Common.Domain.Symbols.Exchangers.Defer;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Assets.DepositAsset
{
    /// <summary>
    /// Exchanges deposit amounts into USD through the current deposit-to-USD exchanger. Changed is
    /// raised when the exchanger is replaced or its rate changes.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IFluidOnBoardingDepositToUsdExchangerDecorator))]
    public sealed class FluidOnBoardingDepositToUsdExchangerDecorator : IFluidOnBoardingDepositToUsdExchangerDecorator,
        IDeferExchangerChangedListener
    {
        private readonly IDepositToUsdExchangerProvider _depositToUsdExchangerProvider;
        private IDeferExchanger _exchanger;

        public FluidOnBoardingDepositToUsdExchangerDecorator(IFactory<IDepositToUsdExchangerProvider> depositToUsdExchangerProviderFactory)
        {
            // The provider is created here and owned by this decorator, which disposes it.
            _depositToUsdExchangerProvider = depositToUsdExchangerProviderFactory.Create();
            _depositToUsdExchangerProvider.Changed += OnExchangerChanged;
            SetExchanger(_depositToUsdExchangerProvider.Value);
        }

        public bool CanExchange => _exchanger != null && _exchanger.CanExchange;

        public event Action Changed;

        /// <summary>
        /// Check CanExchange first; without an exchanger this throws.
        /// </summary>
        public decimal Exchange(decimal amount)
        {
            if (_exchanger == null)
            {
                throw new InvalidOperationException("No deposit to USD exchanger yet");
            }

            return _exchanger.Exchange(amount);
        }

        public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
        {
            Changed.Raise();
        }

        private void OnExchangerChanged(IDeferExchanger exchanger)
        {
            SetExchanger(exchanger);
            Changed.Raise();
        }

        private void SetExchanger(IDeferExchanger exchanger)
        {
            // The exchanger belongs to the provider; only the subscription is handled here.
            _exchanger?.ChangedEvent.RemoveListener(this);
            _exchanger = exchanger;
            _exchanger?.ChangedEvent.AddListener(this, true);
        }

        public void Dispose()
        {
            _depositToUsdExchangerProvider.Changed -= OnExchangerChanged;
            SetExchanger(null);
            _depositToUsdExchangerProvider.Dispose();
        }
    }
}
