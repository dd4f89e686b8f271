/*
 * Relay filter that keeps only asset classes whose name contains Forex; Contains is an ordinal,
 * case-sensitive match, so a name with forex in lower case would not pass.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    public class ElronexAssetClassForSettingsTabRelayFilter : RepositoryItemsRelayFilter<IAssetClass>, IAssetClassForSettingsTabFilter
    {
        private const string Forex = "Forex";

        public ElronexAssetClassForSettingsTabRelayFilter()
            : base(c => c.Name.Contains(Forex))
        {
        }
    }
}
