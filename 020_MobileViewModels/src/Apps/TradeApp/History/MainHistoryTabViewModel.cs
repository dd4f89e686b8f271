/*
 * Shows every historical trade in the main history tab. It gives the base a filter that matches
 * all items, so the row list and the filtered realized total cover the whole repository and equal
 * the overall total. It uses the main tabs view type and its own toolbar items provider. A new
 * instance is made for each dependency.
 */
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.History;
using Common.ViewModels.Collections;
using Mobile.ViewModels.Tabs;
using Core.Container.Attributes;
using Core.Container;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
	[Export(InstanceKind.PerDependency, typeof(IMainHistoryTabViewModel), typeof(MainHistoryTabViewModel))]
	public class MainHistoryTabViewModel : HistoryTabViewModelBase, IMainHistoryTabViewModel
	{
		public MainHistoryTabViewModel(ISortedHistoricalTradesRepository historicalTradesRepository,
			IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
			IDealViewModelFactory dealViewModelFactory,
			IViewModelCollectionFactory viewModelCollectionFactory,
			IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
			IFactory<IRepositoryItems<IHistoricalTrade>, IRealizedPnLValueSource> realizedPnLFactory,
			IFactory<IMainHistoryTabViewModelToolbarItemsProvider> mainHistoryTabViewModelToolbarItemsProvider)
			: base(new AllItemsMatchFilter<IHistoricalTrade>(),
				historicalTradesRepository,
				loadingStatusViewModelFactory,
				dealViewModelFactory,
				viewModelCollectionFactory,
				filteredRepositoryItemsCollectionFactory,
				realizedPnLFactory,
				TabsViewType.MainTabs,
				mainHistoryTabViewModelToolbarItemsProvider)
		{
		}
	}
}
