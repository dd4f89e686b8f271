using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    /// <summary>
    /// Chooses the asset classes listed on the assets settings tab.
    /// </summary>
    public interface IAssetClassForSettingsTabFilter : IRepositoryItemsFilter<IAssetClass>
    {
    }
}
