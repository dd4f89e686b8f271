/*
 * Keeps a key index alongside the base repository collection, so items can be found by a key that
 * the caller's getter derives from each item. The base class stores the items and calls the three
 * overrides on clear, add and remove. Each override updates the index first and then calls the
 * base, so the index already matches by the time the base handling runs. Every lookup except Keys
 * asserts the collection's thread kind before it reads the index.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Repositories.Collections.Dictionary
{
    public class RepositoryItemsDictionary<TKey, TItem> : RepositoryItemsCollection<TItem>, IRepositoryItemsDictionary<TKey, TItem>
    {
        private readonly Dictionary<TKey, TItem> _dictionary;
        /// <summary>
        /// Used both when indexing and when removing, so for any item it must return the same key
        /// over the item's whole life in the collection.
        /// </summary>
        private readonly Func<TItem, TKey> _keyGetter;

        public RepositoryItemsDictionary(IEnumerable<TItem> items, Func<TItem, TKey> keyGetter, ThreadKind threadKind = ThreadKind.Main) : base(items = items.ToList(), threadKind)
        {
            _keyGetter = keyGetter;
            _dictionary = new Dictionary<TKey, TItem>();

            // The items were made a list before the base class read them, so the index gets the
            // same instances even from a one-shot or lazily built sequence.
            AddItemsToDictionary(items);
        }

        public RepositoryItemsDictionary(Func<TItem, TKey> keyGetter, ThreadKind threadKind = ThreadKind.Main) 
            : this(Enumerable.Empty<TItem>(), keyGetter, threadKind)
        {
        }

        public TItem this[TKey id]
        {
            get
            {
                ThreadAssert.AlwaysThreadIs(ThreadKind);
                
                // An absent key throws KeyNotFoundException; TryGetValue and GetItemOrDefault
                // avoid that.
                return _dictionary[id];
            }
        }

        public IEnumerable<TKey> Keys => _dictionary.Keys;

        public bool TryGetValue(TKey key, [MaybeNullWhen(false)] out TItem item)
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
        /// An absent key does nothing. The item goes through the base collection's Remove rather
        /// than being taken out of the index here; the index itself changes only in the OnItems
        /// overrides below.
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
        /// A key that is already indexed throws ArgumentException naming the key and the item.
        /// Nothing is rolled back, so for Ids 1, 2, 2 the first two stay indexed and the third
        /// throws.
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
        
        /// <summary>
        /// The index is emptied before the base handling so the two never disagree about whether
        /// any items are left.
        /// </summary>
        protected override void OnItemsCleared()
        {
            _dictionary.Clear();
            base.OnItemsCleared();
        }

        /// <summary>
        /// Indexing comes first, so a duplicate key throws before base.OnItemsAdded runs.
        /// </summary>
        protected override void OnItemsAdded(IReadOnlyCollection<TItem> newItems)
        {
            AddItemsToDictionary(newItems);
            base.OnItemsAdded(newItems);
        }

        /// <summary>
        /// Keys are recomputed from the items. If an item's key changed after it was added, the
        /// lookup misses, Dictionary.Remove returns false, and the old entry stays in the index.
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
