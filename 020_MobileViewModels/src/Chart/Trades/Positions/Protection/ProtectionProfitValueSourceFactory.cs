/*
 * A single container-exported factory that chooses how a protection's profit is computed.
 * Open-position protections get the net profit at the protection price. Everything else gets the
 * gross profit computed through a currency exchanger. The factory keeps the shared profit,
 * exchanger, deposit and account services and passes them to each new source.
 */
using Core.Container.Attributes;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Trade.Calculations;
using Common.Domain.Account;
using Common.Domain.ValueSources;
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    [Export(InstanceKind.Single, "Chart", typeof(IProtectionProfitValueSourceFactory))]
    public class ProtectionProfitValueSourceFactory : IProtectionProfitValueSourceFactory
    {
        private readonly IDeferExchangerFactory _deferExchangerFactory;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IProfitCalculationService _profitCalculationService;
        private readonly ITradingAccountInfo _trader;

        public ProtectionProfitValueSourceFactory(IProfitCalculationService profitCalculationService,
                                                  IDeferExchangerFactory deferExchangerFactory,
                                                  IDepositAssetProvider depositAssetProvider,
                                                  ITradingAccountInfo trader)
        {
            _profitCalculationService = profitCalculationService;
            _deferExchangerFactory = deferExchangerFactory;
            _depositAssetProvider = depositAssetProvider;
            _trader = trader;
        }

        public IValueSourcePerDependency<decimal?> Create(IProtection protection, IProtectionPriceValueSource protectionPriceValueSource)
        {
            switch (protection)
            {
                // Position protections need no exchanger or account info, so
                // PositionProfitValueSource gets only the profit service, the price source and the
                // deposit provider.
                case IPositionProtection positionProtection:

                    return new PositionProfitValueSource(positionProtection, _profitCalculationService, protectionPriceValueSource,
                                                         _depositAssetProvider);

                // Any protection that does not implement IPositionProtection takes this branch.
                // Null does too, because the type pattern does not match it. The caller owns and
                // must dispose the returned source.
                default:

                    return new PendingOrderProfitValueSource(protection, _profitCalculationService, protectionPriceValueSource,
                                                             _deferExchangerFactory, _depositAssetProvider, _trader);
            }
        }
    }
}
