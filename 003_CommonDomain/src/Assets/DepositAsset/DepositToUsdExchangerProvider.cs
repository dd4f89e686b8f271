using System;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Symbols.Exchangers.Defer;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Assets.DepositAsset
{
    /// <summary>
    /// Ready while both the deposit asset and the USD asset are known. Each time it becomes ready a
    /// new deposit-to-USD exchanger is built; while not ready Value is null. Changed is raised with
    /// the new value before IsReadyChanged.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IDepositToUsdExchangerProvider))]
    public class DepositToUsdExchangerProvider : ReadyStatusWrapper, IDepositToUsdExchangerProvider
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IUsdAssetProvider _usdAssetProvider;
        private readonly IDeferExchangerFactory _deferExchangerFactory;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public DepositToUsdExchangerProvider(IDepositAssetProvider depositAssetProvider, IUsdAssetProvider usdAssetProvider,
            IDeferExchangerFactory deferExchangerFactory, ITradingAccountInfo tradingAccountInfo)
            : base(depositAssetProvider, usdAssetProvider)
        {
            _depositAssetProvider = depositAssetProvider;
            _usdAssetProvider = usdAssetProvider;
            _deferExchangerFactory = deferExchangerFactory;
            _tradingAccountInfo = tradingAccountInfo;

            RefreshExchanger();
        }

        public IDeferExchanger Value { get; private set; }

        public event Action<IDeferExchanger> Changed;

        protected override void OnBeforeIsReadyChangedRaised()
        {
            RefreshExchanger();
        }

        private void RefreshExchanger()
        {
            // The previous exchanger is owned here, so it is disposed before it is replaced.
            Value?.Dispose();
            Value = IsReady
                ? _deferExchangerFactory.CreateExchanger(_depositAssetProvider.DepositAsset, _usdAssetProvider.UsdAsset, _tradingAccountInfo)
                : null;
            Changed.Raise(Value);
        }

        public override void Dispose()
        {
            base.Dispose();
            Value?.Dispose();
            Value = null;
        }
    }
}
