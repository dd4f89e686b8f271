/*
 * A base frame that shows one child view per item of a bound observable collection, placed in a
 * panel that the subclass creates. Two dictionaries map each item to its view and each view to its
 * click subscription. Collection changes add, insert or remove single views, or rebuild them all.
 * SelectedItem is pushed to views that implement ISelectableItem, and a click on such a view sets
 * SelectedItem. Items serve as dictionary keys, so each item must appear once: a duplicate makes
 * the map's Add throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.ExtensionMethods;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public abstract class ItemsControl<TViewModel> : FrameLayout
	{
		/// <summary>
		/// Only views implementing ISelectableItem get an entry here. Disposing an entry unhooks
		/// that view's click handler.
		/// </summary>
		private readonly Dictionary<View, IDisposable> _clickSubscriptions = new Dictionary<View, IDisposable>();
		private readonly Dictionary<TViewModel, View> _viewModelViewMap = new Dictionary<TViewModel, View>();

		private ViewGroup _itemsPanel;
		private INotifyCollectionChanged _itemsSource;
		private TViewModel _selectedItem;

		protected ItemsControl(Context context, IAttributeSet attrs) : base(context, attrs)
		{ }

	    [MvxSetToNullAfterBinding]
		public TViewModel SelectedItem
		{
			get => _selectedItem;
			[UsedImplicitly]
			set
			{
			    // When the current item is null, the early return is skipped, so assigning null
			    // again still raises SelectedItemChanged.
			    ThreadAssert.IsUI();

				if (_selectedItem != null && _selectedItem.Equals(value))
				{
					return;
				}

			    if (_selectedItem != null)
			    {
			        // The old item's view is deselected before the field changes. An item without
			        // a view, or a view that isn't ISelectableItem, is skipped.
			        ChangeItemSelection(_selectedItem, isSelected: false);
			    }

			    _selectedItem = value;
			    ChangeItemSelection(_selectedItem, isSelected: true);
			    SelectedItemChanged.Raise(this);
			}
		}

        [MvxSetToNullAfterBinding]
        public INotifyCollectionChanged ItemsSource
        {
            get => _itemsSource;
            [UsedImplicitly]
            set
            {
                ThreadAssert.IsUI();

                // The panel is created on the first ItemsSource assignment. Clear and the add
                // methods need it, so no items are shown before a source is bound.
                if (_itemsPanel is null)
                {
                    _itemsPanel = CreateItemsPanel();
                    AddView(_itemsPanel);
                }

                if (_itemsSource != null)
                {
                    // The old collection is unhooked first so that its later changes no longer
                    // reach this control.
                    _itemsSource.CollectionChanged -= OnCollectionChanged;
                }

                _itemsSource = value;

                if (_itemsSource != null)
                {
                    _itemsSource.CollectionChanged += OnCollectionChanged;
                }

                // Runs even when the new source is null, which clears every view and subscription.
                OnReset();
            }
        }

        [UsedImplicitly]
        public event EventHandler SelectedItemChanged;

        [NotNull]
        protected abstract ViewGroup CreateItemsPanel();

        [NotNull]
        protected abstract View CreateViewByViewModel(TViewModel viewModel);

        private void ChangeItemSelection(TViewModel viewModel, bool isSelected)
        {
            if (viewModel == null)
            {
                return;
            }

            if (!_viewModelViewMap.TryGetValue(viewModel, out var view))
            {
                return;
            }

            if (!(view is ISelectableItem selectableItem))
	        {
	            return;
	        }

	        selectableItem.IsItemSelected = isSelected;
	    }

	    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
            ThreadAssert.IsUI();

			// Add and Remove are handled item by item. Replace and Move rebuild all views like Reset.
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					// A starting index of -1 means the position is unknown, so the items are
					// appended. Otherwise they are inserted at that index.
					if (e.NewStartingIndex < 0)
					{
						AddViews(e.NewItems);
						return;
					}

				    if (e.NewStartingIndex >= 0)
				    {
				        InsertViews(e.NewItems, e.NewStartingIndex);
				        return;
				    }

				    break;

				case NotifyCollectionChangedAction.Remove:
					// Each removed item must still have a view in the map, or the dictionary
					// indexer in RemoveViewByViewModel throws.
					foreach (TViewModel oldItem in e.OldItems)
					{
						RemoveViewByViewModel(oldItem);
					}

					return;

				case NotifyCollectionChangedAction.Reset:
				case NotifyCollectionChangedAction.Replace:
				case NotifyCollectionChangedAction.Move:
					OnReset();
					return;
			}

			// Any action not handled above throws.
			throw new ArgumentOutOfRangeException();
		}

		private void AddViews([NotNull] IEnumerable newItems)
		{
			foreach (TViewModel newItem in newItems)
			{
				AddViewByViewModel(newItem);
			}
		}

		private void InsertViews([NotNull] IEnumerable newItems, int startIndex)
		{
			foreach (TViewModel newItem in newItems)
			{
				// Consecutive items get consecutive slots. For example, two items inserted at
				// index 3 land at 3 and 4.
				AddViewByViewModel(newItem, startIndex++);
			}
		}

		private void RemoveViewByViewModel([NotNull] TViewModel oldItem)
		{
			var viewToDelete = _viewModelViewMap[oldItem];
			_viewModelViewMap.Remove(oldItem);
			_itemsPanel.RemoveView(viewToDelete);

			if (!_clickSubscriptions.TryGetValue(viewToDelete, out var subscription))
			{
				return;
			}

			subscription.Dispose();
			_clickSubscriptions.Remove(viewToDelete);
		}

		private void OnReset()
		{
			Clear();

			if (ItemsSource == null)
			{
				return;
			}

			foreach (TViewModel item in (IEnumerable)ItemsSource)
			{
				AddViewByViewModel(item);
			}

		    // The new views start unselected, so the current selection is applied again to the
		    // rebuilt view of the selected item.
		    ChangeItemSelection(_selectedItem, isSelected: true);
        }

		private void Clear()
		{
			_viewModelViewMap.Clear();
			_itemsPanel.RemoveAllViews();

			foreach (IDisposable subscription in _clickSubscriptions.Values)
			{
				subscription.Dispose();
			}
			// Clearing only after disposing ensures every click handler is detached before the
			// references are dropped.
			_clickSubscriptions.Clear();
		}

		private void AddViewByViewModel(TViewModel viewModel, int? index = null)
		{
			var view = CreateViewByViewModel(viewModel);
			_viewModelViewMap.Add(viewModel, view);

			if (!index.HasValue)
			{
				_itemsPanel.AddView(view);
			}
			else
			{
				_itemsPanel.AddView(view, index.Value);
			}

			if (!(view is ISelectableItem selectableItem))
			{
				return;
			}

			// The lambda captures this item, so a click selects it through the SelectedItem
			// setter, which also updates the old and new views.
			Action onClicked = () => SelectedItem = viewModel;

			var subscription = new DisposableObject();
			subscription.WhenDisposed(() => selectableItem.ItemClicked -= onClicked);

			selectableItem.ItemClicked += onClicked;
			_clickSubscriptions[view] = subscription;
		}
	}
}
