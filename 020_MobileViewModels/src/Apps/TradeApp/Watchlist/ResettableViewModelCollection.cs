/*
 * Mirrors a resettable repository as a list of view models made by the creator function. Whenever
 * the repository raises Reset, the whole list is rebuilt and a single Reset collection-changed
 * event follows; no per-item add or remove events are ever raised. The constructor subscribes and
 * builds the first list. Dispose unsubscribes and disposes the current view models.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Watchlist;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
	public class ResettableViewModelCollection<TModel, TViewModel> : IEnumerable<TViewModel>, IDisposable, INotifyCollectionChanged
	{
		private readonly IResettableRepositoryItems<TModel> _repositoryCollection;
		private readonly Func<TModel, TViewModel> _viewModelCreator;
		private readonly List<TViewModel> _items = new List<TViewModel>();

		public ResettableViewModelCollection(IResettableRepositoryItems<TModel> repositoryCollection,
		                                     Func<TModel, TViewModel> viewModelCreator)
		{
			_repositoryCollection = repositoryCollection;
			_viewModelCreator = viewModelCreator;

			// The subscription is made before the first build, so the list follows the repository
			// from construction on.
			_repositoryCollection.Reset += RepositoryCollectionOnReset;

			RecreateItems();
		}

		public IEnumerator<TViewModel> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		private void RepositoryCollectionOnReset()
		{
			// The list is rebuilt before the event is raised, so handlers that enumerate the
			// collection see the new view models.
			RecreateItems();
			var eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
			CollectionChanged?.Invoke(this, eventArgs);
		}

		private void RecreateItems()
		{
			// The old view models are disposed before the list is cleared, because they cannot be
			// reached afterwards.
			DisposeItems();

			_items.Clear();

			_items.AddRange(_repositoryCollection.Select(_viewModelCreator));
		}

		public void Dispose()
		{
			_repositoryCollection.Reset -= RepositoryCollectionOnReset;

			DisposeItems();
		}

		private void DisposeItems()
		{
			_items.ForEach(vm => vm.DisposeIfDisposable());
		}
	}
}
