/*
 * Keeps a sorted, read-only mirror of a view-model collection, used on the main thread. It copies
 * and sorts the source at construction, then follows the source's change events. Each added item
 * is placed by binary search, each removed item is found by equality, and a Reset rebuilds
 * everything. When sorting property names are given, it listens to each item's PropertyChanged and
 * re-sorts through the main-thread dispatcher when one of those properties changes. Every change
 * goes out through RaiseCollectionChanged, which raises CollectionChanged, Changed and a Count
 * property change together. Dispose detaches all handlers and disposes the source.
 */
namespace Common.ViewModels.Collections
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Linq;

	using Common.ViewModels.Collections.Sorting;

	using Core.Framework.Extension.Application;
	using Core.Framework.Extension.Cancellation;
	using Core.Framework.Extension.Extensions;
	using Core.Framework.Extension.Threading;
	using Core.Framework.Extension.Threading.Asserts;

	public class SortedViewModelCollection<T> : ISortedViewModelCollection<T>, INotifyCollectionChanged
		where T : INotifyPropertyChanged
	{
		private static readonly PropertyChangedEventArgs _countChangedArgs = new(nameof(Count));

		private readonly IItemsComparer<T> _comparer;
		private readonly List<T> _items;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly IEnumerable<string>? _sortingProperties;
		private readonly IViewModelCollection<T> _sourceCollection;

		public SortedViewModelCollection(IViewModelCollection<T> sourceCollection, IItemsComparer<T> comparer, IEnumerable<string>? sortingProperties)
		{
			ThreadAssert.IsMain();

			_sourceCollection = sourceCollection;
			_comparer = comparer;
			_sortingProperties = sortingProperties;
			_mainThreadDispatcher = Resolver.Instance.Resolve<IMainThreadDispatcher>();

			// Capacity matches the source, so the initial copy does not reallocate.
			_items = new List<T>(sourceCollection.Count);

			InitializeItems();

			if (_sourceCollection is INotifyCollectionChanged sourceCollectionWithNotifyChanged)
			{
				// A source that raises no change events is read again only when Sort finds the
				// order out of date.
				sourceCollectionWithNotifyChanged.CollectionChanged += OnCollectionChanged;
			}
		}

		private IList ItemsAsList => _items;

		private ICollection ItemsAsCollection => _items;

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		public IEnumerator<T> GetEnumerator()
		{
			ThreadAssert.IsMain();
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			ThreadAssert.IsMain();
			return GetEnumerator();
		}

		public void CopyTo(Array array, int index)
		{
			ThreadAssert.IsMain();
			ItemsAsList.CopyTo(array, index);
		}

		public int Count => _items.Count;

		public object SyncRoot => ItemsAsCollection.SyncRoot;

		public bool IsSynchronized => false;

		/// <summary>
		/// All IList mutators throw; the list changes only by following the source.
		/// </summary>
		public int Add(object value)
		{
			throw new InvalidOperationException("Collection is read-only");
		}

		public bool Contains(object value)
		{
			ThreadAssert.IsMain();
			return ItemsAsList.Contains(value);
		}

		public void Clear()
		{
			throw new InvalidOperationException("Collection is read-only");
		}

		public int IndexOf(object value)
		{
			ThreadAssert.IsMain();
			return ItemsAsList.IndexOf(value);
		}

		public void Insert(int index, object value)
		{
			throw new InvalidOperationException("Collection is read-only");
		}

		public void Remove(object value)
		{
			throw new InvalidOperationException("Collection is read-only");
		}

		public void RemoveAt(int index)
		{
			throw new InvalidOperationException("Collection is read-only");
		}

		public object this[int index]
		{
			get => _items[index];
			set => throw new InvalidOperationException("Collection is read-only");
		}

		public event Action? Changed;

		public bool IsReadOnly => true;

		public bool IsFixedSize => true;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Rebuilds and raises Reset only when the current order differs from a freshly sorted copy
		/// of the source; otherwise nothing is raised.
		/// </summary>
		public void Sort()
		{
			ThreadAssert.IsMain();
			if (!IsOrderActual())
			{
				Reset();
			}
		}

		/// <summary>
		/// Raises Reset without re-sorting or re-reading the source, so bound views re-read the
		/// current order.
		/// </summary>
		public void Refresh()
		{
			ThreadAssert.IsMain();
			RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		private void InitializeItems()
		{
			ThreadAssert.IsMain();

			_items.AddRange(_sourceCollection);
			SubscribeItemsToNotifyPropertyChanged();
			_items.Sort(_comparer);
		}

		private void SubscribeItemsToNotifyPropertyChanged()
		{
			// Item handlers are attached only when sorting properties exist. The same check guards
			// every subscribe and unsubscribe, so they stay paired.
			if (_sortingProperties.IsNullOrEmpty())
			{
				return;
			}

			_items.ForEach(SubscribeToNotifyPropertyChanged);
		}

		private void SubscribeToNotifyPropertyChanged(T item)
		{
			if (_sortingProperties.IsNullOrEmpty())
			{
				return;
			}

			item.PropertyChanged += OnItemPropertyChanged;
		}

		private void UnsubscribeItemsFromNotifyPropertyChanged()
		{
			if (_sortingProperties.IsNullOrEmpty())
			{
				return;
			}

			_items.ForEach(UnsubscribeFromNotifyPropertyChanged);
		}

		private void UnsubscribeFromNotifyPropertyChanged(T item)
		{
			if (_sortingProperties.IsNullOrEmpty())
			{
				return;
			}

			item.PropertyChanged -= OnItemPropertyChanged;
		}

		/// <summary>
		/// May run on whatever thread raises the item's event. The sort and Reset are queued on the
		/// main-thread dispatcher at low priority, and each matching change queues its own re-sort.
		/// </summary>
		private void OnItemPropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			if (_sortingProperties is null)
			{
				return;
			}

			if (_sortingProperties.Contains(e.PropertyName))
			{
				_mainThreadDispatcher.ExecuteAsync(() =>
					{
						_items.Sort(_comparer);
						RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
					}, DispatcherPriority.Low, PublicCancellationToken.None);
			}
		}

		private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
		{
			ThreadAssert.IsMain();
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:

					// Each new item is inserted and announced separately with its own index, not
					// as one batch.
					foreach (T newItem in e.NewItems)
					{
						AddNewItem(newItem);
					}

					break;

				case NotifyCollectionChangedAction.Remove:

					foreach (T oldItem in e.OldItems)
					{
						RemoveOldItem(oldItem);
					}

					break;
				case NotifyCollectionChangedAction.Reset:
					Reset();
					return;

				// Replace and Move actions are not handled and end in ArgumentOutOfRangeException.
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private void Reset()
		{
			// Handlers are detached before clearing, so items dropped from the source stop
			// triggering re-sorts.
			UnsubscribeItemsFromNotifyPropertyChanged();
			_items.Clear();
			InitializeItems();

			RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		private void RaiseCollectionChanged(NotifyCollectionChangedEventArgs args)
		{
			CollectionChanged?.Invoke(this, args);
			Changed.Raise();
			PropertyChanged.Raise(this, _countChangedArgs);
		}

		private void RemoveOldItem(T oldItem)
		{
			// The item is found by equality rather than by the comparer, because items with equal
			// sort keys can sit next to each other.
			var oldIndex = _items.FindIndex(item => Equals(item, oldItem));
			_items.RemoveAt(oldIndex);

			UnsubscribeFromNotifyPropertyChanged(oldItem);

			RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, new[] { oldItem }, oldIndex));
		}

		private void AddNewItem(T newItem)
		{
			var foundIndex = _items.BinarySearch(newItem, _comparer);
			// BinarySearch returns the complement of the insertion point when no equal item
			// exists. With keys 1, 3, 5 and a new key 4, it returns ~2, which becomes index 2. An
			// equal key inserts at the found position.
			var correctIndex = foundIndex >= 0 ? foundIndex : ~foundIndex;
			_items.Insert(correctIndex, newItem);

			SubscribeToNotifyPropertyChanged(newItem);

			RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new[] { newItem }, correctIndex));
		}

		private bool IsOrderActual()
		{
			// Compares against a sorted snapshot of the source, so it also detects items added or
			// removed in a source that raises no events.
			var sourceCollectionList = _sourceCollection.ToList();
			sourceCollectionList.Sort(_comparer);

			return _items.SequenceEqual(sourceCollectionList);
		}

		public void Dispose()
		{
			ThreadAssert.IsMain();

			if (_sourceCollection is INotifyCollectionChanged sourceCollectionWithNotifyChanged)
			{
				sourceCollectionWithNotifyChanged.CollectionChanged -= OnCollectionChanged;
			}

			_items.ForEach(UnsubscribeFromNotifyPropertyChanged);
			// The source is disposed here, so this collection owns it after construction.
			_sourceCollection.Dispose();
		}
	}
}
