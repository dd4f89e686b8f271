/*
 * Read-only observable item collection whose changes are published both through listener-based
 * events and through plain delegate events for clear, add, remove and any change.
 */
using System.Collections.Generic;
using Common.Domain.Application.Events;

namespace Common.Domain.Repositories.Collections
{
    public delegate void RepositoryItemsAddedEventHandler<in T>(IReadOnlyCollection<T> newItems);

    public delegate void RepositoryItemsRemovedEventHandler<in T>(IReadOnlyCollection<T> removedItems);

    public interface IRepositoryItems<out T> : IReadOnlyCollection<T>
    {
        /// <summary>
        /// Listener-based counterpart of Cleared, ItemsAdded and ItemsRemoved.
        /// </summary>
        IEvent<IRepositoryItemsEventsListener<T>> ItemsEvents { get; }

        /// <summary>
        /// Listener-based counterpart of Changed, carrying no details.
        /// </summary>
        IEvent<IRepositoryItemsChangedEventListener> ChangedEvent { get; }

        event System.Action Cleared;

        event RepositoryItemsAddedEventHandler<T> ItemsAdded;

        event RepositoryItemsRemovedEventHandler<T> ItemsRemoved;

        event System.Action Changed;
    }
}
