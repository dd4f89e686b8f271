/*
 * Shows the history for the symbol in the current symbol context. Its filter keeps trades whose
 * symbol name equals the context symbol's name, and the tab uses the symbol overview view type.
 * When the context switches to another symbol, the filtered collection is refreshed so the rows
 * and the filtered total follow the new symbol.
 */
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.History;
using Common.ViewModels.Collections;
using Mobile.Domain.Context;
using Mobile.ViewModels.Tabs;
using Core.Container.Attributes;
using Core.Container;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
	[Export(InstanceKind.PerDependency, typeof(ISymbolHistoryTabViewModel), typeof(SymbolHistoryTabViewModel))]
	public class SymbolHistoryTabViewModel : HistoryTabViewModelBase, ISymbolHistoryTabViewModel
	{
		private readonly ISymbolContext _symbolContext;

		public SymbolHistoryTabViewModel(ISymbolContext symbolContext,
			ISortedHistoricalTradesRepository historicalTradesRepository,
			IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
			IDealViewModelFactory dealViewModelFactory,
			IViewModelCollectionFactory viewModelCollectionFactory,
			IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
			IFactory<IRepositoryItems<IHistoricalTrade>, IRealizedPnLValueSource> realizedPnLFactory,
			IFactory<ISymbolHistoryTabViewModelToolbarItemsProvider> symbolHistoryTabViewModelToolbarItemsProvider)
			: base(new RepositoryItemsRelayFilter<IHistoricalTrade>(t => t.SymbolModel.Name == symbolContext.Value.Name),
				historicalTradesRepository,
				loadingStatusViewModelFactory,
				dealViewModelFactory,
				viewModelCollectionFactory,
				filteredRepositoryItemsCollectionFactory,
				realizedPnLFactory,
				TabsViewType.SymbolOverview,
				symbolHistoryTabViewModelToolbarItemsProvider)
		{
			_symbolContext = symbolContext;
			_symbolContext.ValueChanged += SymbolContextOnValueChanged;
		}

		/// <summary>
		/// Without this refresh, the rows and the filtered total would stay on the previous symbol.
		/// </summary>
		private void SymbolContextOnValueChanged()
		{
			FilteredDeals.Refresh();
		}

		public override void Dispose()
		{
			_symbolContext.ValueChanged -= SymbolContextOnValueChanged;

			base.Dispose();
		}
	}
}
