using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Assets.DepositAsset
{
    /// <summary>
    /// The account equity exchanged from the deposit asset into USD. Null while the system is not
    /// ready or no deposit-to-USD rate is known.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IAccountEquityInUsdValueSource))]
    public sealed class AccountEquityInUsdValueSource : ValueSourcePerDependency<decimal?>, IAccountEquityInUsdValueSource,
        IDeferExchangerChangedListener
    {
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly ISystemReadyMonitor _systemReadyMonitor;
        private readonly IDepositToUsdExchangerProvider _depositToUsdExchangerProvider;
        private IDeferExchanger _exchanger;

        public AccountEquityInUsdValueSource(IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
            ISystemReadyMonitor systemReadyMonitor,
            IFactory<IDepositToUsdExchangerProvider> depositToUsdExchangerProviderFactory)
            : base(ThreadKind.NotImportant)
        {
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _systemReadyMonitor = systemReadyMonitor;
            // The provider is created here and owned by this source, which disposes it.
            _depositToUsdExchangerProvider = depositToUsdExchangerProviderFactory.Create();

            _accountCalculatedInfoProvider.Updated += Invalidate;
            _systemReadyMonitor.IsReadyChanged += Invalidate;
            _depositToUsdExchangerProvider.Changed += OnExchangerChanged;
            OnExchangerChanged(_depositToUsdExchangerProvider.Value);
        }

        protected override decimal? CalculateValue()
        {
            if (!_systemReadyMonitor.IsReady || _exchanger == null || !_exchanger.CanExchange)
            {
                return null;
            }

            return _exchanger.Exchange(_accountCalculatedInfoProvider.Equity);
        }

        /// <summary>
        /// A rate change invalidates the value even when the equity has not changed.
        /// </summary>
        public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
        {
            Invalidate();
        }

        private void OnExchangerChanged(IDeferExchanger exchanger)
        {
            // The exchanger belongs to the provider; only the subscription is handled here.
            _exchanger?.ChangedEvent.RemoveListener(this);
            _exchanger = exchanger;
            _exchanger?.ChangedEvent.AddListener(this, true);
            Invalidate();
        }

        public override void Dispose()
        {
            _accountCalculatedInfoProvider.Updated -= Invalidate;
            _systemReadyMonitor.IsReadyChanged -= Invalidate;
            _depositToUsdExchangerProvider.Changed -= OnExchangerChanged;
            _exchanger?.ChangedEvent.RemoveListener(this);
            _exchanger = null;
            _depositToUsdExchangerProvider.Dispose();

            base.Dispose();
        }
    }
}
