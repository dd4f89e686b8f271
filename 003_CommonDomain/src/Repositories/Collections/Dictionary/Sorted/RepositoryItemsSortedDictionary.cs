/*
 * Keeps a key-ordered index next to the base repository collection, so items can be found by a key
 * that the caller's getter derives, and Keys are listed in ascending order. The base class holds
 * the items and calls the three overrides on clear, add and remove. Each override updates the
 * index before it calls the base. Lookups other than Keys assert the collection's thread kind
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Repositories.Collections.Dictionary.Sorted
{
    public class RepositoryItemsSortedDictionary<TKey, TItem> : RepositoryItemsCollection<TItem>, IRepositoryItemsDictionary<TKey, TItem>
    {
        private readonly SortedDictionary<TKey, TItem> _dictionary;
        private readonly Func<TItem, TKey> _keyGetter;

        public RepositoryItemsSortedDictionary(IEnumerable<TItem> items, Func<TItem, TKey> keyGetter, 
            ThreadKind threadKind = ThreadKind.Main) : base(items, threadKind)
        {
            _keyGetter = keyGetter;
            // Created with no comparer, so it uses the key type's default comparer. TKey must
            // therefore be comparable, or adding a key throws.
            _dictionary = new SortedDictionary<TKey, TItem>();

            // The same sequence has already been read by the base constructor and is enumerated
            // again here, so it must yield the same items both times for the index to match the
            // collection.
            AddItemsToDictionary(items);
        }

        public RepositoryItemsSortedDictionary(Func<TItem, TKey> keyGetter, ThreadKind threadKind = ThreadKind.Main) 
            : this(Enumerable.Empty<TItem>(), keyGetter, threadKind)
        {
        }

        public TItem this[TKey id]
        {
            get
            {
                ThreadAssert.AlwaysThreadIs(ThreadKind);
                
                // An absent key throws KeyNotFoundException. Lookups cost O(log n) in the number
                // of keys.
                return _dictionary[id];
            }
        }

        public IEnumerable<TKey> Keys => _dictionary.Keys;

        public bool TryGetValue(TKey key, out TItem item)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);

            return _dictionary.TryGetValue(key, out item);
        }

        public bool ContainsKey(TKey key)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);

            return _dictionary.ContainsKey(key);
        }

        /// <summary>
        /// An absent key does nothing. The item is removed through the base collection's Remove;
        /// the index itself changes only in the OnItems overrides.
        /// </summary>
        public void RemoveByKey(TKey key)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);

            if (_dictionary.TryGetValue(key, out var itemToRemove))
                Remove(itemToRemove);
        }

        public TItem GetItemOrDefault(TKey key, TItem defaultItem)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);

            return _dictionary.GetItemOrDefault(key, defaultItem);
        }

        /// <summary>
        /// A duplicate key throws ArgumentException with no rollback; for Ids 4, 7, 4 the keys 4
        /// and 7 stay indexed and the third item throws.
        /// </summary>
        private void AddItemsToDictionary(IEnumerable<TItem> items)
        {
            foreach (var item in items)
            {
                var key = _keyGetter(item);
                if (_dictionary.ContainsKey(key))
                {
                    throw new ArgumentException($"Key {key} was already added to dictionary. Value is: {item}.");
                }

                _dictionary[key] = item;
            }
        }
        
        protected override void OnItemsCleared()
        {
            _dictionary.Clear();
            base.OnItemsCleared();
        }

        protected override void OnItemsAdded(IReadOnlyCollection<TItem> newItems)
        {
            // Indexing comes first, so a duplicate key throws before base.OnItemsAdded runs.
            AddItemsToDictionary(newItems);
            base.OnItemsAdded(newItems);
        }

        /// <summary>
        /// The key is recomputed from each removed item, so it must still equal the key the item
        /// had when it was added; otherwise the old entry stays in the index.
        /// </summary>
        protected override void OnItemsRemoved(IReadOnlyCollection<TItem> actuallyRemovedItems, bool raiseChanged)
        {
            foreach (var newItem in actuallyRemovedItems)
            {
                _dictionary.Remove(_keyGetter(newItem));
            }

            base.OnItemsRemoved(actuallyRemovedItems, raiseChanged);
        }
    }
}
