/*
 * Base for collections that turn domain models into view models through a factory and expose them
 * as a read-only observable list. Subclasses report model changes through OnItemsAdded,
 * OnItemsRemoved and OnItemCleared. Each of these paths calls the Before and After hooks around
 * the change to the inner deferrable collection. Changes of the inner collection are re-raised
 * with this object as sender, together with Changed and a Count property change.
 */
namespace Common.ViewModels.Collections
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Linq;

	using Common.Domain.Repositories.Collections;
	using Common.ViewModels.NotifyPropertyChanged;

	using Core.Framework.Extension.Extensions;
	using Core.Framework.Extension.Threading;
	using Core.Framework.Extension.Threading.Asserts;

	internal abstract class ViewModelCollectionBase<TModel, TViewModel> : NotificationObject, IViewModelCollectionWithNotifyCollectionChanged<TViewModel>
	{
		private static readonly PropertyChangedEventArgs _countChangedArgs = new(nameof(Count));
		
		private readonly ThreadKind _threadKind;
		private readonly Func<TModel, TViewModel> _viewModelFactory;
		private readonly DeferrableObservableCollection<TViewModel> _viewModels;

		protected ViewModelCollectionBase(Func<TModel, TViewModel> viewModelFactory, ThreadKind threadKind)
		{
			_viewModelFactory = viewModelFactory;
			_threadKind = threadKind;
			_viewModels = new DeferrableObservableCollection<TViewModel>();
			_viewModels.CollectionChanged += OnViewModelsCollectionChanged;
		}

		public event NotifyCollectionChangedEventHandler CollectionChanged;
		protected abstract bool IsEqual(TModel model, TViewModel viewModel);
		protected abstract void BeforeViewModelAdded(TModel model, TViewModel viewModel);
		protected abstract void BeforeViewModelsRemoved(IEnumerable<TViewModel> removedItems);
		protected abstract void AfterViewModelsAdded(TViewModel[] viewModels);
		protected abstract void AfterViewModelsRemoved(TViewModel[] oldViewModels);

		public IEnumerator<TViewModel> GetEnumerator()
		{
			// Enumeration is checked against the thread kind given at construction.
			ThreadAssert.AlwaysThreadIs(_threadKind);
			return _viewModels.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// The snapshot is taken before Clear, so both hooks receive the removed view models; Clear
		/// raises one Reset.
		/// </summary>
		protected void OnItemCleared()
		{
			var viewModels = _viewModels.ToArray();
			BeforeViewModelsRemoved(viewModels);
			_viewModels.Clear();
			AfterViewModelsRemoved(viewModels);
		}

		protected virtual void OnItemsRemoved(IEnumerable<TModel> oldItems)
		{
			// When as many models are removed as there are view models, every view model is
			// treated as removed and cleared at once, without matching.
			if (oldItems.Count() == _viewModels.Count)
			{
				OnItemCleared();
				return;
			}

			// A view model is removed when IsEqual matches it with any removed model. This
			// compares every pair, so the cost grows with both counts.
			var removedItems = _viewModels
				.Where(vm => oldItems.Any(model => IsEqual(model, vm)))
				.ToArray();

			BeforeViewModelsRemoved(removedItems);
			// Above the inner collection's 500-item threshold, this raises one Reset instead of
			// one Remove per item.
			_viewModels.RemoveRange(removedItems);
			AfterViewModelsRemoved(removedItems);
		}

		protected void OnItemsAdded(IEnumerable<TModel> items)
		{
			AddRange(items);
		}

		private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			CollectionChanged?.Invoke(this, e);
			Changed?.Invoke();
		}

		private void AddRange(IEnumerable<TModel> sourceCollection)
		{
			// ToArray runs the factory and BeforeViewModelAdded once per model, all before
			// anything is inserted, so the hook sees view models not yet in the list.
			TViewModel[] viewModels = sourceCollection.Select(m =>
			{
				var viewModel = _viewModelFactory(m);
				BeforeViewModelAdded(m, viewModel);
				return viewModel;
			}).ToArray();

			// More than 500 view models are added under a defer scope and announced as a single
			// Reset.
			_viewModels.AddRange(viewModels);
			AfterViewModelsAdded(viewModels);
		}

		private void OnViewModelsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			OnCollectionChanged(e);
			RaisePropertyChanged(_countChangedArgs);
		}

		public virtual void Dispose()
		{
			// Passes every current view model to the removal hook, but does not clear the list or
			// call AfterViewModelsRemoved.
			BeforeViewModelsRemoved(_viewModels);
			_viewModels.CollectionChanged -= OnViewModelsCollectionChanged;
		}

		#region IList implementtion
		int IList.Add(object value)
		{
			throw new InvalidOperationException("Collection is readonly");
		}

		bool IList.Contains(object value)
		{
			// Values of another type are reported as absent rather than throwing.
			if (value is TViewModel viewModel)
			{
				return _viewModels.Contains(viewModel);
			}

			return false;
		}

		void IList.Clear()
		{
			throw new InvalidOperationException("Collection is readonly");
		}

		int IList.IndexOf(object value)
		{
			if (value is TViewModel viewModel)
			{
				return _viewModels.IndexOf(viewModel);
			}

			return -1;
		}

		void IList.Insert(int index, object value)
		{
			throw new InvalidOperationException("Collection is readonly");
		}

		void IList.Remove(object value)
		{
			throw new InvalidOperationException("Collection is readonly");
		}

		void ICollection.CopyTo(Array array, int index)
		{
			((ICollection)_viewModels).CopyTo(array, index);
		}

		public int Count => _viewModels.Count;

		object ICollection.SyncRoot { get; }

		bool ICollection.IsSynchronized => false;

		bool IList.IsReadOnly => true;

		bool IList.IsFixedSize => true;

		void IList.RemoveAt(int index)
		{
			throw new InvalidOperationException("Collection is readonly");
		}

		public object this[int index]
		{
			get => _viewModels[index];
			set => throw new InvalidOperationException("Collection is readonly");
		}

		public event Action? Changed;
		#endregion
	}
}
