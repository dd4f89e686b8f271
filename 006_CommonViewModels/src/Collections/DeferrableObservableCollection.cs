/*
 * Wraps an observable collection so that bulk adds, removes and replacements can suppress per-item
 * collection-changed events and end with one Reset instead. A defer scope sets a shared flag, and
 * OnCollectionChanged checks that flag. Disposing the scope clears the flag and raises Count,
 * indexer and Reset notifications. The range methods open such a scope only when a batch has more
 * than DeferLevel items or AlwaysDefer is requested, and never for NoDefer.
 */
namespace Common.ViewModels.Collections
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Linq;

	using Core.Framework.Extension.Disposables;

	public class DeferrableObservableCollection<T> : ObservableEnumerableCollection<T>
	{
		/// <summary>
		/// Batch size above which DeferIfMany switches to deferred mode: 501 items give one Reset,
		/// while 500 items give 500 separate Add events.
		/// </summary>
		private const int DeferLevel = 500;
		/// <summary>
		/// Shared no-op handle returned to nested defer requests.
		/// </summary>
		private static readonly VoidDisposable _voidDisposable = new();

		/// <summary>
		/// True while collection-changed events are being swallowed; both defer methods set it.
		/// </summary>
		private bool _collectionChangedDeferred;

		public DeferrableObservableCollection(List<T> list)
			: base(list)
		{
		}

		public DeferrableObservableCollection(IEnumerable<T> collection)
			: base(collection)
		{
		}

		public DeferrableObservableCollection()
		{
		}

		/// <summary>
		/// Only the outermost call returns a handle that ends the scope. Nested calls get the no-op
		/// handle, so a single Reset is raised when the outer scope is disposed.
		/// </summary>
		public IDisposable DeferRaiseNotification()
		{
			if (_collectionChangedDeferred)
			{
				return _voidDisposable;
			}

			_collectionChangedDeferred = true;

			return new RelayDisposable(DeferExit);
		}

		private void DeferExit()
		{
			_collectionChangedDeferred = false;
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
			OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			if (_collectionChangedDeferred)
			{
				return;
			}

			base.OnCollectionChanged(e);
		}

		public void AddRange(IEnumerable<T> items, Core.Framework.Extension.Collections.DeferMode deferMode = Core.Framework.Extension.Collections.DeferMode.DeferIfMany)
		{
			AddRangeWithAction(items, null, deferMode);
		}

		private void AddRangeWithAction(IEnumerable<T> items, Action? beforeAddingAction = null, Core.Framework.Extension.Collections.DeferMode deferMode = Core.Framework.Extension.Collections.DeferMode.DeferIfMany)
		{
			// Materialized once, so a lazy sequence is enumerated a single time and its Count is
			// known before the threshold check.
			IList<T> list = items as IList<T> ?? items.ToList();
			if (list.Count > DeferLevel || deferMode == Core.Framework.Extension.Collections.DeferMode.AlwaysDefer)
			{
				if (deferMode != Core.Framework.Extension.Collections.DeferMode.NoDefer)
				{
					using (DeferRaiseNotification())
					{
						beforeAddingAction?.Invoke();
						AddRangeInternal(list);
					}

					return;
				}
			}

			beforeAddingAction?.Invoke();
			AddRangeInternal(list);
		}

		public void ReplaceRange(IEnumerable<T> newItems, Core.Framework.Extension.Collections.DeferMode deferMode = Core.Framework.Extension.Collections.DeferMode.DeferIfMany)
		{
			// When deferring, Clear runs inside the same defer scope, so its Reset is swallowed
			// too. Otherwise Clear raises its own Reset before the per-item Add events.
			AddRangeWithAction(newItems, Clear, deferMode);
		}

		public void RemoveRange(IEnumerable<T> items, Core.Framework.Extension.Collections.DeferMode deferMode = Core.Framework.Extension.Collections.DeferMode.DeferIfMany)
		{
			IList<T> list = items as IList<T> ?? items.ToList();
			if (list.Count > DeferLevel || deferMode == Core.Framework.Extension.Collections.DeferMode.AlwaysDefer)
			{
				if (deferMode != Core.Framework.Extension.Collections.DeferMode.NoDefer)
				{
					using (DeferRaiseNotification())
					{
						RemoveRangeInternal(list);
					}

					return;
				}
			}

			RemoveRangeInternal(list);
		}

		private void RemoveRangeInternal(IEnumerable<T> items)
		{
			foreach (var item in items)
			{
				// Remove drops the first equal element; items not present are skipped.
				Remove(item);
			}
		}

		private void AddRangeInternal(IEnumerable<T> items)
		{
			foreach (var item in items)
			{
				Add(item);
			}
		}

		/// <summary>
		/// Unlike DeferRaiseNotification, ending this scope raises nothing, so listeners are not
		/// told of changes made inside it.
		/// </summary>
		public IDisposable DontRaiseCollectionChanged()
		{
			_collectionChangedDeferred = true;
			return new RelayDisposable(() => _collectionChangedDeferred = false);
		}

		private sealed class VoidDisposable : IDisposable
		{
			public void Dispose()
			{
			}
		}
	}
}
