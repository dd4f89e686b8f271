/*
 * Serves as the shared base for the history tabs. It filters the sorted trade repository with a
 * filter chosen by the subclass, turns the matching trades into row view models ordered by closing
 * time, and exposes two realized profit totals. Subclasses choose only the filter, the tab view
 * type and the toolbar items provider. The filtered collection is protected so subclasses can
 * refresh it when their filter's inputs change.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.History;
using Common.ViewModels.Collections;
using Common.ViewModels.Collections.Sorting;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Services.Performance;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.ValueSources.Threading;
using Core.Container;
using Core.Framework.Extension;
using Common.Domain.Performance;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
	public abstract class HistoryTabViewModelBase : TabOrScreenViewModel, IHistoryTabViewModel
	{
		private readonly IHistoryTabViewModelToolbarItemsProvider _tabToolbarItemsProvider;
		/// <summary>
		/// Both the row list and the filtered realized total are built on this collection.
		/// </summary>
		protected readonly IFilteredRepositoryItemsCollection<IHistoricalTrade> FilteredDeals;

		protected HistoryTabViewModelBase(IRepositoryItemsFilter<IHistoricalTrade> itemsFilter,
			ISortedHistoricalTradesRepository historicalTradesRepository,
			IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
			IDealViewModelFactory dealViewModelFactory,
			IViewModelCollectionFactory viewModelCollectionFactory,
			IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
			IFactory<IRepositoryItems<IHistoricalTrade>, IRealizedPnLValueSource> realizedPnLFactory,
			TabsViewType tabsViewType,
			IFactory<IHistoryTabViewModelToolbarItemsProvider> historyTabViewModelToolbarItemsProvider)
		{
			using (SystemTrace.Measure(() => "HistoryTabViewModelBase ctor"))
			{
				TabsViewType = tabsViewType;
				LoadingStatusViewModel = loadingStatusViewModelFactory.Create(historicalTradesRepository);

				FilteredDeals = filteredRepositoryItemsCollectionFactory.Create(
					historicalTradesRepository.Trades, itemsFilter);

				// The arguments are swapped so rows sort newest first: a trade closed at 10:00
				// goes above one closed at 09:00.
				var comparer = new ItemsRelayComparer<IDealViewModel>(
					(firstDeal, secondDeal) => secondDeal.HistoricalTrade.ClosingTime.CompareTo(firstDeal.HistoricalTrade.ClosingTime));

				var dealViewModels = viewModelCollectionFactory.CreateSorted(FilteredDeals,
					dealViewModelFactory.Create,
					(trade, model) => trade.Key.Id == model.DealId,
					comparer);
				Items = dealViewModels.AsUIThreadCollection();
				// RealizedPL sums only the filtered trades, while RealizedTotalPL sums every trade
				// in the repository. On a tab whose filter matches all items, the two are equal.
				RealizedPL = realizedPnLFactory.Create(FilteredDeals).ToThreadSafeViewModel();
				RealizedTotalPL = realizedPnLFactory.Create(historicalTradesRepository.Trades).ToThreadSafeViewModel();

				_tabToolbarItemsProvider = historyTabViewModelToolbarItemsProvider.Create();
			}
		}

		public UIThreadCollection<IDealViewModel> Items { get; }
		public IThreadSafeValueSourceViewModel<decimal> RealizedPL { get; }
		public IThreadSafeValueSourceViewModel<decimal> RealizedTotalPL { get; }
		public TabsViewType TabsViewType { get; }
		public ILoadingStatusViewModel LoadingStatusViewModel { get; }
		public string Title => MobileStrings.History;
		public string AnalyticScreenId => @"History";

		public string TabInfoMessage => null;

		public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection => _tabToolbarItemsProvider.TabToolbarItemViewModelCollection;

		/// <summary>
		/// Subclasses that override this must call the base to release the rows, the totals, the
		/// filtered collection and the toolbar provider.
		/// </summary>
		public virtual void Dispose()
		{
			LoadingStatusViewModel.Dispose();
			RealizedPL.Dispose();
			RealizedTotalPL.Dispose();
			Items.Dispose();
			FilteredDeals.Dispose();
			_tabToolbarItemsProvider.Dispose();
		}
	}
}
