/*
 * Singleton factory that builds a fresh DepositDeferExchangerWrapper for each request, sharing one
 * cancellation token factory, one defer exchanger factory and one deposit asset provider across
 * all of them. The two public methods differ only in the ExchangeDirection they pass.
 */
using Common.Domain.Account;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Symbols.Exchangers.Defer;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Exchangers
{
    [Export(InstanceKind.Single, typeof(IDepositDeferExchangerWrapperFactory))]
    public class DepositDeferExchangerWrapperFactory : IDepositDeferExchangerWrapperFactory
    {
        private readonly IPrivateCancellationTokenFactory _cancellationTokenFactory;
        private readonly IDeferExchangerFactory _deferExchangerFactory;
        private readonly IDepositAssetProvider _depositAssetProvider;

        public DepositDeferExchangerWrapperFactory(IPrivateCancellationTokenFactory cancellationTokenFactory, IDeferExchangerFactory deferExchangerFactory, IDepositAssetProvider depositAssetProvider)
        {
            _deferExchangerFactory = deferExchangerFactory;
            _depositAssetProvider = depositAssetProvider;
            _cancellationTokenFactory = cancellationTokenFactory;
        }

        /// <summary>
        /// fromAsset is exchanged towards the deposit asset, so the direction passed is
        /// ToDepositAssetFrom.
        /// </summary>
        public IDeferExchanger CreateExchangerForFromAsset(IAsset fromAsset, ITradingAccountInfo trader)
        {
            return CreateExchanger(ExchangeDirection.ToDepositAssetFrom, fromAsset, trader);
        }

        public IDeferExchanger CreateExchangerForToAsset(IAsset toAsset, ITradingAccountInfo trader)
        {
            return CreateExchanger(ExchangeDirection.FromDepositAssetTo, toAsset, trader);
        }

        private DepositDeferExchangerWrapper CreateExchanger(ExchangeDirection exchangeDirection, IAsset asset, ITradingAccountInfo trader)
        {
            // A null asset is rejected here, before any wrapper subscribes to the shared deposit
            // asset provider.
            asset.ThrowArgumentNullExceptionIfNull(nameof(asset));

            // Every call returns a new wrapper that listens to the shared provider until disposed,
            // so the caller owns it and must dispose it.
            return new DepositDeferExchangerWrapper(exchangeDirection, asset, trader, _cancellationTokenFactory, _deferExchangerFactory, _depositAssetProvider);
        }
    }
}
