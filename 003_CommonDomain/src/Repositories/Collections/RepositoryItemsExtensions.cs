/*
 * Extension methods that wrap an IRepositoryItems source in derived objects: a disposable listener
 * built around an action for additions, a projection through a selector, and a distinct view. Each
 * call builds a new wrapper over the given source.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections
{
    public static class RepositoryItemsExtensions
    {
        public static IDisposable InvokeOnceWhenAdded<T>(this IRepositoryItems<T> repositoryItems, Action<IEnumerable<T>> action)
        {
            return new RepositoryItemsAddedListener<T>(repositoryItems, action);
        }

        public static ISelectedRepositoryItemsCollection<T, TSelected> AsSelected<T, TSelected>(this IRepositoryItems<T> repositoryItems, Func<T, TSelected> selector)
        {
            return new SelectedRepositoryItemsCollection<T, TSelected>(repositoryItems, selector);
        }

        public static IDisposableRepositoryItems<T> AsDistinct<T>(this IRepositoryItems<T> repositoryItems)
        {
            return new DistinctRepositoryItemsCollection<T>(repositoryItems, new RepositoryItemsCollectionFactory());
        }

        /// <summary>
        /// Overload for IRepositoryItemsCollection arguments; it builds the same distinct wrapper,
        /// with a fresh factory, as the overload above.
        /// </summary>
        public static IDisposableRepositoryItems<T> AsDistinct<T>(this IRepositoryItemsCollection<T> repositoryItems)
        {
            return new DistinctRepositoryItemsCollection<T>(repositoryItems, new RepositoryItemsCollectionFactory());
        }
    }
}
