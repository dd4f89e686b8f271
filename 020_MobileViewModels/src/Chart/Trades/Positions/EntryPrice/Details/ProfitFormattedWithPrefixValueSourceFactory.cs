/*
 * Registered as a single instance, this factory hands its shared deposit asset provider and money
 * formatter to a new ProfitFormattedWithPrefixValueSource for each position.
 * PositionDetailsViewModel wraps each result as a thread-safe view model and disposes it along
 * with itself.
 */
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    [Export(InstanceKind.Single, "Chart", typeof(IProfitFormattedWithPrefixValueSourceFactory))]
    public class ProfitFormattedWithPrefixValueSourceFactory : IProfitFormattedWithPrefixValueSourceFactory
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMoneyFormatter _moneyFormatter;

        public ProfitFormattedWithPrefixValueSourceFactory(
            IDepositAssetProvider depositAssetProvider,
            IMoneyFormatter moneyFormatter)
        {
            _depositAssetProvider = depositAssetProvider;
            _moneyFormatter = moneyFormatter;
        }

        /// <summary>
        /// Every call returns a distinct source, so asking twice for the same position yields two
        /// sources, and each must be disposed.
        /// </summary>
        public IValueSourcePerDependency<string> Create(IPosition position)
        {
            return new ProfitFormattedWithPrefixValueSource(position, _depositAssetProvider, _moneyFormatter);
        }
    }
}
