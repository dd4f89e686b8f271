/*
 * Keeps the view models for the current watchlist's symbols in a list sorted by their SortOrder,
 * exposes them as a UI-thread collection, and tracks a loading flag. The sorted collection mirrors
 * the repository's Items: it creates a view model per symbol through the item factory and matches
 * existing view models to models by comparing SymbolWrapper references. A change of symbol order
 * in the repository triggers a re-sort, and a change in its loading state recomputes IsLoading.
 */
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.ViewModels.Collections;
using Common.ViewModels.Collections.Sorting;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using MvvmCross.Core.ViewModels;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    [Export(InstanceKind.PerDependency, typeof(IWatchlistSymbolListViewModel))]
    public class WatchlistSymbolListViewModel : TabOrScreenViewModel, IWatchlistSymbolListViewModel
    {
        private readonly ICurrentWatchlistSymbolRepository _currentWatchlistSymbolRepository;
        private readonly ISortedViewModelCollection<IWatchlistSymbolItemViewModelBase> _sortedItems;
        private bool _isLoading;

        public WatchlistSymbolListViewModel(
            IWatchlistItemViewModelFactory watchlistItemViewModelFactory,
            ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository,
            IViewModelCollectionFactory viewModelCollectionFactory)
        {
            _currentWatchlistSymbolRepository = currentWatchlistSymbolRepository;
            // Items are matched by reference on SymbolWrapper and ordered ascending by SortOrder,
            // so a view model with SortOrder 1 comes before one with SortOrder 3.
            _sortedItems = viewModelCollectionFactory.CreateSorted(currentWatchlistSymbolRepository.Items, watchlistItemViewModelFactory.Create,
                (model, viewModel) => viewModel.SymbolWrapper == model,
                new ItemsRelayComparer<IWatchlistSymbolItemViewModelBase>((firstViewModel, secondViewModel) => firstViewModel.SortOrder.CompareTo(secondViewModel.SortOrder)));
            Items = _sortedItems.AsUIThreadCollection();
            _currentWatchlistSymbolRepository.IsLoadingChanged += OnItemsChanged;
            _currentWatchlistSymbolRepository.SymbolsOrderChanged += OnSymbolOrderChanged;
            // Starts out as loading whenever no items exist yet.
            IsLoading = _sortedItems.IsEmpty();
        }

        public UIThreadCollection<IWatchlistSymbolItemViewModelBase> Items { get; }

        public bool IsLoading
        {
            get => _isLoading;
            // Raises a change notification only when the value actually differs.
            private set
            {
                if (_isLoading == value) return;
                _isLoading = value;
                RaisePropertyChanged(nameof(IsLoading));
            }
        }

        private void OnSymbolOrderChanged() => _sortedItems.Sort();

        /// <summary>
        /// Loading is shown only while the repository is loading and nothing is displayed yet. For
        /// example, a repository that is still loading but already has three items gives false.
        /// </summary>
        private void OnItemsChanged() => IsLoading = _currentWatchlistSymbolRepository.IsLoading && _sortedItems.IsEmpty();

        /// <summary>
        /// Detaches from repository events and disposes the UI-thread collection.
        /// </summary>
        public void Dispose()
        {
            _sortedItems.Changed -= OnItemsChanged;
            _currentWatchlistSymbolRepository.IsLoadingChanged -= OnItemsChanged;
            _currentWatchlistSymbolRepository.SymbolsOrderChanged -= OnSymbolOrderChanged;
            Items.Dispose();
        }
    }
}
