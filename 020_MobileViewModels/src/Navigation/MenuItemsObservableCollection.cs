/*
 * Exposes a filtered, enumerable view of the menu item view models it is given, and raises a Reset
 * collection change whenever any item's visibility changes. Each change rebuilds the whole
 * internal list from the source. Hidden items are dropped, leading items that cannot be top-most
 * are skipped, and runs of adjacent separators are collapsed to one. Dispose unsubscribes from
 * every source item and disposes it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Navigation.Items;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.PerDependency, typeof(IMenuItemsObservableCollection))]
    public class MenuItemsObservableCollection : IMenuItemsObservableCollection
    {
        private readonly IList<IMenuItemViewModelBase> _internalList = new List<IMenuItemViewModelBase>();
        /// <summary>
        /// Enumerated again on every rebuild and on Dispose, so it needs to yield the same item
        /// instances each time for the subscriptions to match.
        /// </summary>
        private readonly IEnumerable<IMenuItemViewModelBase> _sourceMenuItemViewModels;

        public MenuItemsObservableCollection(
            IEnumerable<IMenuItemViewModelBase> sourceMenuItemViewModels)
        {
            _sourceMenuItemViewModels = sourceMenuItemViewModels;

            _sourceMenuItemViewModels.ForEach(vm => vm.IsVisibleChanged += OnMenuItemPropertyChanged);

            // The first build raises no CollectionChanged; consumers read the initial contents by
            // enumerating.
            ResetCollection();
        }

        private void OnMenuItemPropertyChanged()
        {
            // reset the collection
            ResetCollection();

            // raise event
            CollectionChanged?.Invoke(
                this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private void ResetCollection()
        {
            _internalList.Clear();
            
            _internalList.AddRange(GetFilteredMenuItems());
        }

        private IEnumerable<IMenuItemViewModelBase> GetFilteredMenuItems()
        {
            // SkipWhile stops at the first visible item whose IsValidTopMostItem is true; for
            // example, if only separators report false, the visible items [S, S, A, S, B] become
            // [A, S, B].
            var filteredMenuItems = _sourceMenuItemViewModels
                .Where(vm => vm.IsVisible)
                 // skip the separators from start of the list
                .SkipWhile(vm => vm.IsValidTopMostItem == false)
                .ToList();

            RemoveMultipleSeparators(filteredMenuItems);

            return filteredMenuItems;
        }

        private static void RemoveMultipleSeparators(IList<IMenuItemViewModelBase> filteredMenuItems)
        {
            var index = filteredMenuItems.Count - 1;

            // Walks from the end down to index 1, comparing each item with the one before it;
            // removing the later of two adjacent separators leaves the indexes still to be visited
            // unchanged. Example: [A, S, S, S, B] becomes [A, S, S, B] at index 3, then [A, S, B]
            // at index 2.
            while (index > 0)
            {
                if (filteredMenuItems[index] is MenuSeparatorViewModel
                    && filteredMenuItems[index - 1] is MenuSeparatorViewModel)
                {
                    filteredMenuItems.Remove(filteredMenuItems[index]);
                }

                index -= 1;
            }
        }

        public IEnumerator<IMenuItemViewModelBase> GetEnumerator()
        {
            return _internalList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public void Dispose()
        {
            foreach (var viewModel in _sourceMenuItemViewModels)
            {
                // Each source item is unsubscribed before DisposeIfDisposable is called on it, so
                // no visibility event can trigger a rebuild from a disposed item.
                viewModel.IsVisibleChanged -= OnMenuItemPropertyChanged;
                viewModel.DisposeIfDisposable();
            }
        }
    }
}
