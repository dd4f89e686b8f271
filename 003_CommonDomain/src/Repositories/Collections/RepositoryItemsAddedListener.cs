/*
 * Runs an action once, on the first batch added to the given items, then unsubscribes itself. The
 * constructor subscribes at once; calling Dispose before any addition cancels the action without
 * running it.
 */
namespace Common.Domain.Repositories.Collections
{
    using System;
    using System.Collections.Generic;

    public class RepositoryItemsAddedListener<T> : IDisposable
    {
        private readonly IRepositoryItems<T> _repositoryItems;
        private readonly Action<IEnumerable<T>> _action;

        public RepositoryItemsAddedListener(IRepositoryItems<T> repositoryItems, Action<IEnumerable<T>> action)
        {
            this._repositoryItems = repositoryItems;
            this._action = action;
            this._repositoryItems.ItemsAdded += this.OnItemsAdded;
        }

        private void OnItemsAdded(IEnumerable<T> newItems)
        {
            this._action.Invoke(newItems);
            // Unsubscribing right after the action keeps later additions from invoking it again.
            this.Dispose();
        }

        public void Dispose()
        {
            this._repositoryItems.ItemsAdded -= this.OnItemsAdded;
        }
    }
}
