/*
 * Keeps a context's value in step with its repository. When the repository becomes ready, the
 * context takes the repository's current item with the same id. If that item is missing, or is
 * later removed, ItemNotFound is raised. The constructor subscribes to both repository events, and
 * Dispose must be called to remove those subscriptions.
 */
using System;
using System.Linq;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Base
{
	public class RepositoryContextWatcher<T> : IRepositoryContextWatcher<T> where T : IId
	{
		private readonly IFrontendRepository<T> _repository;

		public RepositoryContextWatcher(IContext<T> context, IFrontendRepository<T> repository)
		{
			Context = context;
			_repository = repository;
			_repository.IsReadyChanged += RepositoryIsReadyChanged;
			_repository.Items.ItemsRemoved += RepositoryOnItemsRemoved;
		}

		public IContext<T> Context { get; }

		public event Action ItemNotFound;

		private void RepositoryIsReadyChanged()
		{
			// Reacts only to the change into the ready state.
			if (!_repository.IsReady)
				return;

			var currentValue = Context.Value;

			// Matches by the id of the current context value, then replaces the value with the
			// repository's instance.
			var newValue = _repository.Items.FirstOrDefault(i => i.Id == currentValue.Id);

			if (newValue == null)
				ItemNotFound.Raise();
			else
				Context.Value = newValue;
		}

		private void RepositoryOnItemsRemoved(System.Collections.Generic.IEnumerable<T> removedItems)
		{
			// Raises ItemNotFound once per removal batch when any removed item has the same id as
			// the context value.
			if (removedItems.Any(item => item.Id == Context.Value.Id))
				ItemNotFound.Raise();
		}

		public void Dispose()
		{
			_repository.IsReadyChanged -= RepositoryIsReadyChanged;
			_repository.Items.ItemsRemoved -= RepositoryOnItemsRemoved;
		}
	}
}
