/*
 * Maintains a dictionary index from key to item over an observable repository collection. The
 * index is seeded from a copy of the collection's current items at construction. After that it
 * follows the collection's added, removed and cleared events until it is disposed. When two items
 * share a key, the first one indexed stays and later ones are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories.Collections;

namespace Common.Infrastructure.Server.Symbol.LightSymbols
{
    public sealed class RepositoryItemByKeyMap<TItem, TKey> : IRepositoryItemByKeyMap<TItem, TKey>
    {
        private readonly IRepositoryItems<TItem> _items;
        private readonly Func<TItem, TKey> _keyGetter;
        /// <summary>
        /// Changed only by InitMap and the three event handlers; lookups read it directly.
        /// </summary>
        private Dictionary<TKey, TItem> _map;


        public RepositoryItemByKeyMap(IRepositoryItems<TItem> items, Func<TItem, TKey> keyGetter)
        {
            _items = items;
            _keyGetter = keyGetter;
            InitMap();
            _items.ItemsAdded += OnSourceCollectionItemsAdded;
            _items.ItemsRemoved += OnSourceCollectionItemsRemoved;
            _items.Cleared += OnSourceCollectionItemsCleared;
        }

        private void OnSourceCollectionItemsCleared()
        {
            _map.Clear();
        }

        private void OnSourceCollectionItemsRemoved(IEnumerable<TItem> removedItems)
        {
            foreach (var removedItem in removedItems)
            {
                RemoveItemFromMap(removedItem);
            }
        }

        /// <summary>
        /// Removal works by key alone, so whatever item is mapped under that key is dropped, even
        /// if it is not the instance that was removed.
        /// </summary>
        private void RemoveItemFromMap(TItem item)
        {
            var key = _keyGetter(item);
            _map.Remove(key);
        }

        private void OnSourceCollectionItemsAdded(IEnumerable<TItem> newItems)
        {
            foreach (var newItem in newItems)
            {
                AddItemToMap(newItem);
            }
        }

        private void InitMap()
        {
            _map = new Dictionary<TKey, TItem>();
            // Indexes a copy of the current items instead of enumerating the live collection.
            foreach (var item in _items.ToList())
            {
                AddItemToMap(item);
            }
        }

        private void AddItemToMap(TItem item)
        {
            var key = _keyGetter(item);
            // An existing key is kept. For example, adding two items that both have key 5 leaves
            // the first one mapped.
            if (!_map.ContainsKey(key))
            {
                _map[key] = item;
            }
        }
        /// <summary>
        /// On a miss this returns false and the default value of TItem.
        /// </summary>
        public bool TryGetItemByKey(TKey key, out TItem foundItem) => _map.TryGetValue(key, out foundItem);


        #region IDisposable implementation
        public void Dispose()
        {
            _items.ItemsAdded -= OnSourceCollectionItemsAdded;
            _items.ItemsRemoved -= OnSourceCollectionItemsRemoved;
            _items.Cleared -= OnSourceCollectionItemsCleared;
        }
        #endregion


        public bool ContainsKey(TKey key) => _map.ContainsKey(key);
    }
}
