/*
 * The screen for reordering the symbols of the current watchlist. It keeps a sorted collection of
 * row view models built from the repository's items, pairs each row with its item by reference,
 * orders the rows by SortOrder and exposes them to the UI through a UI-thread collection. Move
 * turns a drag-and-drop index pair into an after or before move on the dragged row, and when the
 * row refuses, the collection is refreshed. A SymbolsOrderChanged event from the repository
 * re-sorts the rows.
 */
using System;
using System.Linq;
using Common.ViewModels.Collections.Sorting;
using Core.Container;
using Core.Container.Attributes;
using LocString = Mobile.LocalizedStrings.MobileStrings;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Common.ViewModels.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    [Export(InstanceKind.PerDependency, typeof(IEditWatchlistViewModel), typeof(EditWatchlistViewModel))]
    public class EditWatchlistViewModel : TabOrScreenViewModel, IEditWatchlistViewModel
    {
        private readonly ICurrentWatchlistSymbolRepository _currentWatchlistSymbolRepository;
        private readonly ISortedViewModelCollection<IEditWatchlistSymbolItemViewModel> _sortedItems;

        public EditWatchlistViewModel(IFactory<IWatchlistSymbolWrapper, IEditWatchlistSymbolItemViewModel> watchlistItemViewModelFactory,
            ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IAddSymbolsCommand addSymbolsCommand)
        {
            _currentWatchlistSymbolRepository = currentWatchlistSymbolRepository;
            AddSymbolsCommand = addSymbolsCommand;

            // A row matches an item when its SymbolWrapper is the same object; the comparer orders
            // rows by ascending SortOrder.
            _sortedItems = viewModelCollectionFactory.CreateSorted(currentWatchlistSymbolRepository.Items, watchlistItemViewModelFactory.Create,
                (model, viewModel) => viewModel.SymbolWrapper == model,
                new ItemsRelayComparer<IEditWatchlistSymbolItemViewModel>((firstViewModel, secondViewModel) => firstViewModel.SortOrder.CompareTo(secondViewModel.SortOrder)));

            Items = _sortedItems.AsUIThreadCollection();

            _currentWatchlistSymbolRepository.SymbolsOrderChanged += OnSymbolOrderChanged;
        }
        
        public Collections.UIThreadCollection<IEditWatchlistSymbolItemViewModel> Items { get; }
        
        public IAddSymbolsCommand AddSymbolsCommand { get; }
        
        /// <summary>
        /// Both indices refer to the sorted collection as it stands before the move. For example,
        /// dragging 1 to 3 calls TrySetSortOrderAfter(3, name of row 3), and dragging 3 to 1 calls
        /// TrySetSortOrderBefore(1, name of row 1). Equal indices take the before path with the
        /// dragged row as its own target.
        /// </summary>
        public void Move(int dragIndex, int dropIndex)
        {
            var dragedViewModel = _sortedItems.ElementAt(dragIndex);
            var dropedViewModel = _sortedItems.ElementAt(dropIndex);

            if (dragIndex < dropIndex)
            {
                var isMoved = dragedViewModel.TrySetSortOrderAfter(dropIndex, dropedViewModel.SymbolWrapper.WatchlistSymbolItem.Name);
                if (!isMoved)
                {
                    // No sort order was written when the move is refused, so the collection is
                    // refreshed from the unchanged values.
                    _sortedItems.Refresh();
                }

                return;
            }

            var isMovedBefore = dragedViewModel.TrySetSortOrderBefore(dropIndex, dropedViewModel.SymbolWrapper.WatchlistSymbolItem.Name);
            if (!isMovedBefore)
                _sortedItems.Refresh();
        }

        public string Title => LocString.EditWatchlist;
        
        public string AnalyticScreenId => "EditWatchList";

        /// <summary>
        /// This re-sorts with the SortOrder comparer after the repository reports a new order.
        /// </summary>
        private void OnSymbolOrderChanged()
        {
            _sortedItems.Sort();
        }

        /// <summary>
        /// The order handler is detached first, so a later event cannot sort a collection that has
        /// already been disposed.
        /// </summary>
        public new void Dispose()
        {
            _currentWatchlistSymbolRepository.SymbolsOrderChanged -= OnSymbolOrderChanged;
            Items.Dispose();
            AddSymbolsCommand.Dispose();
        }
    }
}
