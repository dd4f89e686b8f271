/*
 * Filtered list tab contract with paging: ShowMoreCommand, a footer that exposes CanLoadMore, a
 * UI-thread item collection, a loading status, search and the view-mode and empty-result flags.
 */
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Tabs;
using ICommand = Mobile.ViewModels.Commands.IMobileCommand;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    public interface IFilteredStrategyProvidersTabViewModel : ITabViewModel, IAnalyticIdProvider
    {
        /// <summary>
        /// ICommand here is the IMobileCommand alias declared in the usings.
        /// </summary>
        ICommand ShowMoreCommand { get; }

        IStrategyProvidersTabFooterViewModel FooterViewModel { get; }
        UIThreadCollection<IStrategyProviderListItemViewModel> StrategyProviders { get; }

        ILoadingStatusViewModel LoadingStatusViewModel { get; }

        IStrategyProvidersTabSearchViewModel SearchViewModel { get; }
        bool IsViewModeUseCard { get; }
        bool IsNoStrategiesFoundTextVisible { get; }
    }
}
