/*
 * A per-dependency factory that holds the formatter, the deposit provider and the profit-source
 * factory. For each protection and price source, it hands them to a new
 * ProtectionProfitFormattedWithPrefixValueSource. Each created source builds and owns its profit
 * source, so whoever calls Create must dispose the result.
 */
using Core.Container.Attributes;
using Common.Domain.Assets.DepositAsset;
using Common.ViewModels.Formatting;
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection.Details
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IProtectionProfitFormattedWithPrefixValueSourceFactory))]
    public class ProtectionProfitFormattedWithPrefixValueSourceFactory : IProtectionProfitFormattedWithPrefixValueSourceFactory
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IProtectionProfitValueSourceFactory _protectionProfitValueSourceFactory;

        public ProtectionProfitFormattedWithPrefixValueSourceFactory(IProtectionProfitValueSourceFactory protectionProfitValueSourceFactory,
                                                                     IDepositAssetProvider depositAssetProvider, IMoneyFormatter moneyFormatter)
        {
            _protectionProfitValueSourceFactory = protectionProfitValueSourceFactory;
            _depositAssetProvider = depositAssetProvider;
            _moneyFormatter = moneyFormatter;
        }

        /// <summary>
        /// Every call returns a new instance. Two calls for the same protection give two
        /// independent sources, each with its own profit source and its own event subscriptions.
        /// </summary>
        public IProtectionProfitFormattedWithPrefixValueSource Create(IProtection protection,
                                                                      IProtectionPriceValueSource protectionPriceValueSource) =>
            new ProtectionProfitFormattedWithPrefixValueSource(protection, _protectionProfitValueSourceFactory, protectionPriceValueSource,
                                                               _depositAssetProvider, _moneyFormatter);
    }
}
