/*
 * Favorites tab contract: a UI-thread collection of list items, a loading flag, search, the
 * card/list view mode and an empty-result flag. It also supplies a tab title and badge.
 */
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    public interface IFavoriteStrategyProvidersTabViewModel : ITabViewModel, IAnalyticIdProvider, ITitleAndBadgeProvider
    {
        UIThreadCollection<IStrategyProviderListItemViewModel> StrategyProviders { get; }
        bool IsLoading { get; }

        IStrategyProvidersTabSearchViewModel SearchViewModel { get; }
        bool IsViewModeUseCard { get; }
        bool IsNoStrategiesFoundTextVisible { get; }
    }
}
