/*
 * Presents a source enumerable as a read-only list in which an optional header object sits before
 * the source items and an optional footer object after them. The items live in an internal
 * observable collection that Reset rebuilds from scratch whenever the header, the footer or their
 * visibility changes. Once TryToActivate subscribes to a source that raises CollectionChanged,
 * each Add, Remove, Move or Replace is copied into the internal list with its index shifted past
 * the header, and a source Reset triggers a full rebuild. Most members assert that they run on the
 * UI thread.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using dorlaTor.API;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Collections
{
    public partial class DecoratedCollectionAdapter : IList, INotifyCollectionChanged
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DecoratedCollectionAdapter");

        /// <summary>
        /// The source as passed in; it may be any enumerable, but changes are followed only when it
        /// also implements INotifyCollectionChanged.
        /// </summary>
        private readonly IEnumerable _originalCollection;
        /// <summary>
        /// The flattened view served by the indexer, Count and enumeration: the header if shown,
        /// then the source items in order, then the footer if shown.
        /// </summary>
        private readonly ObservableCollectionWithAsserts<object> _internalCollection = new ObservableCollectionWithAsserts<object>();

        /// <summary>
        /// Returned by SyncRoot; nothing in this class locks on it.
        /// </summary>
        private readonly object _syncRoot;

        /// <summary>
        /// Set by TryToActivate and cleared by DeactivateIfNeeded, so a second activation does not
        /// subscribe the handler twice.
        /// </summary>
        private bool _activated;
        private object _footer;
        private object _header;
        private bool _isHeaderVisible;
        private bool _isFooterVisible;

        public DecoratedCollectionAdapter(IEnumerable originalCollection)
        {
            ThreadAssert.IsUI();

            _originalCollection = originalCollection;

            _syncRoot = new object();

            // Both parts start visible, so assigning Header or Footer later is enough to show
            // them.
            _isHeaderVisible = true;
            _isFooterVisible = true;

            // Header and footer are still null here, so this first rebuild copies just the source
            // items.
            Reset();
        }

        private INotifyCollectionChanged OriginalCollectionAsNotifyCollectionChanged
        {
            get { return OriginalCollection as INotifyCollectionChanged; }
        }

        public bool IsHeaderVisible
        {
            get
            {
                return _isHeaderVisible;
            }
            set
            {
                // Only a real change rebuilds the list; the rebuild reads HasHeader, which asserts
                // the UI thread even though this setter does not.
                if (_isHeaderVisible == value)
                {
                    return;
                }

                _isHeaderVisible = value;

                Reset();
            }
        }

        /// <summary>
        /// A header counts only when it is both set and visible; a null Header is never inserted,
        /// even while IsHeaderVisible is true.
        /// </summary>
        public bool HasHeader
        {
            get
            {
                ThreadAssert.IsUI();

                return Header != null && IsHeaderVisible;
            }
        }

        public bool IsFooterVisible
        {
            get
            {
                return _isFooterVisible;
            }
            set
            {
                if (_isFooterVisible == value)
                {
                    return;
                }

                _isFooterVisible = value;

                Reset();
            }
        }

        public bool HasFooter
        {
            get
            {
                ThreadAssert.IsUI();

                return Footer != null && IsFooterVisible;
            }
        }

        /// <summary>
        /// Offset between a source index and an internal index, either 0 or 1. Example: with a
        /// header shown, source index 2 maps to internal index 3.
        /// </summary>
        private int HeadersCount
        {
            get
            {
                if (!HasHeader)
                {
                    return 0;
                }

                return 1;
            }
        }

        public object Header
        {
            get 
            {
                ThreadAssert.IsUI();

                return _header;
            }
            set
            {
                ThreadAssert.IsUI();

                // Reference comparison, so assigning the same object again does not trigger a
                // rebuild.
                if (_header == value)
                {
                    return;
                }

                _header = value;

                Reset();
            }
        }

        public object Footer
        {
            [UsedImplicitly]
            get
            {
                ThreadAssert.IsUI();

                return _footer;
            }
            set
            {
                ThreadAssert.IsUI();

                if (_footer == value)
                {
                    return;
                }

                _footer = value;

                Reset();
            }
        }

        public IEnumerable OriginalCollection
        {
            get
            {
                ThreadAssert.IsUI();

                return _originalCollection;
            }
        }

        /// <summary>
        /// Enumerates the decorated list, header and footer included, not the source.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            ThreadAssert.IsUI();

            return _internalCollection.GetEnumerator();
        }

        public void CopyTo(Array array, int index)
        {
            ThreadAssert.IsUI();

            ((ICollection)_internalCollection).CopyTo(array, index);
        }

        public int Count
        {
            get
            {
                ThreadAssert.IsUI();

                return _internalCollection.Count;
            }
        }

        public object SyncRoot
        {
            get
            {
                ThreadAssert.IsUI();

                return _syncRoot;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                ThreadAssert.IsUI();

                return false;
            }
        }

        /// <summary>
        /// Every mutator throws; the contents change only through source notifications and Reset.
        /// </summary>
        public int Add(object value)
        {
            throw new InvalidOperationException("Collection is read-only");
        }

        public bool Contains(object value)
        {
            ThreadAssert.IsUI();

            return _internalCollection.Contains(value);
        }

        public void Clear()
        {
            throw new InvalidOperationException("Collection is read-only");
        }

        public int IndexOf(object value)
        {
            ThreadAssert.IsUI();

            return _internalCollection.IndexOf(value);
        }

        public void Insert(int index, object value)
        {
            throw new InvalidOperationException("Collection is read-only");
        }

        public void Remove(object value)
        {
            throw new InvalidOperationException("Collection is read-only");
        }

        public void RemoveAt(int index)
        {
            throw new InvalidOperationException("Collection is read-only");
        }

        public object this[int index]
        {
            get 
            {
                ThreadAssert.IsUI();

                return _internalCollection[index];
            }
            set
            {
                throw new InvalidOperationException("Collection is read-only");
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        public bool IsFixedSize
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Mirrors one source change into the internal list, shifting each source index by
        /// HeadersCount. The footer needs no handling, because items inserted at the source's end
        /// land just before it.
        /// </summary>
        private void OnItemsSourceCollectionChanged(
            object sender, 
            NotifyCollectionChangedEventArgs e)
        {
            ThreadAssert.IsUI();

            // Malformed arguments are logged at Info with the stack trace and then at Error, but
            // handling still goes on to the switch below.
            if (e == null || 
               (e.Action == NotifyCollectionChangedAction.Add && e.NewItems == null) ||
               (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems == null) ||
               (e.Action == NotifyCollectionChangedAction.Replace && e.OldItems == null))
            {
                _logger.Info("Invalid collection change detected! Details:\n" +
                    "Action: " + e?.Action.ToStringOrNullValue() + "\n" +
                    "StackTrace: " + Environment.StackTrace);
                _logger.Error("Invalid collection change detected!");
            }

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Example: header shown, source [a,b,c], internal [H,a,b,c,F]; adding d at
                    // source index 3 inserts at internal index 4, giving [H,a,b,c,d,F]. Each
                    // further new item goes one slot later, which keeps the items in their order.
                    int addStartingIndex = e.NewStartingIndex + HeadersCount;
                    foreach (object newItem in e.NewItems)
                    {
                        _internalCollection.Insert(addStartingIndex, newItem);
                        addStartingIndex++;
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    int removeStartingIndex = e.OldStartingIndex + HeadersCount;
                    // Removes at the same index OldItems.Count times, because each removal shifts
                    // the following items down into that slot.
                    for (int i = 0; i < e.OldItems.Count; i++)
                    {
                        _internalCollection.RemoveAt(removeStartingIndex);
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    Reset();
                    break;
                case NotifyCollectionChangedAction.Move:
                    // Moves a single item; both indices are shifted by the same header offset.
                    _internalCollection.Move(e.OldStartingIndex + HeadersCount,
                        e.NewStartingIndex + HeadersCount);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // Overwrites in place from the old index, one slot per new item, so the
                    // internal count stays the same.
                    int replaceStartingIndex = e.OldStartingIndex + HeadersCount;
                    foreach (object newItem in e.NewItems)
                    {
                        _internalCollection[replaceStartingIndex] = newItem;
                        replaceStartingIndex++;
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException(
                        "Action",
                        string.Format("Only Add, Remove and Reset events are supported, actual: {0}",
                            e.Action));
            }
        }

        /// <summary>
        /// Does nothing when the source cannot report changes or is already being followed.
        /// </summary>
        public void TryToActivate()
        {
            ThreadAssert.IsUI();

            if (OriginalCollectionAsNotifyCollectionChanged == null || _activated)
            {
                return;
            }

            // Rebuilds first, so source changes made while unsubscribed are picked up before
            // incremental updates start.
            Reset();

            _activated = true;

            OriginalCollectionAsNotifyCollectionChanged.CollectionChanged +=
                OnItemsSourceCollectionChanged;
        }

        /// <summary>
        /// Unsubscribes without checking _activated; removing a handler that was never added leaves
        /// the event unchanged.
        /// </summary>
        public void DeactivateIfNeeded()
        {
            ThreadAssert.IsUI();

            if (OriginalCollectionAsNotifyCollectionChanged != null)
            {
                OriginalCollectionAsNotifyCollectionChanged.CollectionChanged -=
                    OnItemsSourceCollectionChanged;
            }

            _activated = false;
        }

        /// <summary>
        /// Clears and refills the internal list, so each rebuild replaces all items instead of
        /// merging with the old contents.
        /// </summary>
        private void Reset()
        {
            _internalCollection.Clear();

            if (HasHeader)
            {
                _internalCollection.Add(Header);
            }

            // The source is read only here, so without an active subscription the list stays a
            // snapshot taken at the last rebuild.
            _internalCollection.AddRange(OriginalCollection.Cast<object>());

            if (HasFooter)
            {
                _internalCollection.Add(Footer);
            }
        }
    }
}
