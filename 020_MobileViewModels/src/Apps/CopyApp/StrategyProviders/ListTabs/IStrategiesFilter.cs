/*
 * Filters strategy provider repository items through the shared filter contract, adding no
 * members.
 */
namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    public interface IStrategiesFilter : Common.Domain.Repositories.Collections.Filtering.IRepositoryItemsFilter<Mobile.Domain.Copy.StrategyProviders.IStrategyProvider>
    {
    }
}
