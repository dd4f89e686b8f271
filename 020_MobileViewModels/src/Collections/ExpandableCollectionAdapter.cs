/*
 * Flattens a tree of items into one read-only list of rows: each item of the source collection
 * becomes a row, and each IExpandableGroup<T> row is followed by the rows of its Items while it is
 * expanded, nested to any depth. A dictionary of GroupInfo records, keyed by group, holds each
 * group's parent and the number of rows currently shown beneath it; a private sentinel object
 * stands for the source collection as the root. Changes raised by the source, by expanded groups'
 * Items and by groups toggling IsExpanded are turned into row inserts and removals on an internal
 * ObservableCollection. Each row change is re-raised to listeners, and the affected counts are
 * updated up the parent chain.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Common.Domain.TestInstrumentation;
using Common.ViewModels.Collections;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Collections
{
    public class ExpandableCollectionAdapter<T> : MemoryTrackingObject, IExpandableCollectionAdapter, INotifyCollectionChanged
    {
        /// <summary>
        /// Holds one entry for each group that is currently a row, plus the root sentinel. An entry
        /// is added when the group's row is inserted and removed when that row is removed.
        /// </summary>
        private readonly Dictionary<object, GroupInfo> _groupInfos;
        /// <summary>
        /// The flattened rows; every row change happens here one row at a time and is forwarded
        /// through OnInternalCollectionChanged.
        /// </summary>
        private readonly ObservableCollection<object> _internalCollection;
        /// <summary>
        /// Its parent is null, which is what ends the upward walk in
        /// IncrementOrDecrementInternalGroupItemsCountRecursively. Its count equals the total
        /// number of rows.
        /// </summary>
        private readonly GroupInfo _rootGroupInfo;
        /// <summary>
        /// Acts as the parent of top-level rows and as the key for the source collection in
        /// _groupInfos.
        /// </summary>
        private readonly object _rootGroupObject;

        public ExpandableCollectionAdapter(IEnumerable originalCollection)
        {
            OriginalCollection = originalCollection;
            _groupInfos = new Dictionary<object, GroupInfo>();
            _internalCollection = new ObservableCollection<object>();
            SyncRoot = new object();
            _rootGroupObject = new object();
            _rootGroupInfo = new GroupInfo(null, _rootGroupObject);
            // The root must be registered before Reset, because top-level groups take it as parent
            // and count updates walk up to it.
            _groupInfos.Add(_rootGroupObject, _rootGroupInfo);
            _internalCollection.CollectionChanged += OnInternalCollectionChanged;
            if (OriginalCollectionAsNotifyCollectionChanged != null)
            {
                // Source events share the handler used for group Items;
                // GetInternalGroupIndexByItsItems tells them apart by sender.
                OriginalCollectionAsNotifyCollectionChanged.CollectionChanged += OnGroupItemsChanged;
            }

            Reset();
        }

        private INotifyCollectionChanged OriginalCollectionAsNotifyCollectionChanged => OriginalCollection as INotifyCollectionChanged;

        public IEnumerable OriginalCollection { get; }

        #region ICollection

        /// <summary>
        /// Enumerates the flattened rows, including child rows of expanded groups, not the source
        /// collection.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _internalCollection.GetEnumerator();
        }

        public void CopyTo(System.Array array, int index)
        {
            ((ICollection)_internalCollection).CopyTo(array, index);
        }

        public int Count => _internalCollection.Count;
        public object SyncRoot { get; }
        public bool IsSynchronized => false;

        #endregion ICollection

        #region IList

        /// <summary>
        /// Every mutating member throws; rows change only in response to source, Items or
        /// IsExpanded events.
        /// </summary>
        public int Add(object value)
        {
            throw new System.InvalidOperationException("Collection is read-only");
        }

        public bool Contains(object value)
        {
            return _internalCollection.Contains(value);
        }

        public void Clear()
        {
            throw new System.InvalidOperationException("Collection is read-only");
        }

        public int IndexOf(object value)
        {
            return _internalCollection.IndexOf(value);
        }

        public void Insert(int index, object value)
        {
            throw new System.InvalidOperationException("Collection is read-only");
        }

        public void Remove(object value)
        {
            throw new System.InvalidOperationException("Collection is read-only");
        }

        public void RemoveAt(int index)
        {
            throw new System.InvalidOperationException("Collection is read-only");
        }

        public object this[int index]
        {
            get => _internalCollection[index];
            set => throw new System.InvalidOperationException("Collection is read-only");
        }

        public bool IsReadOnly => true;

        public bool IsFixedSize => true;

        #endregion IList

        #region INotifyCollectionChanged

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion INotifyCollectionChanged

        private void OnInternalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Because rows are inserted and removed singly, listeners get one event per row, with
            // this adapter as sender.
            CollectionChanged?.Invoke(this, e);
        }

        private void Reset()
        {
            _internalCollection.Clear();
            // Insertion starts at 0, so the returned end index is also the number of rows, which
            // becomes the root count.
            _rootGroupInfo.InternalItemsCount = InsertGroupItems(0, _rootGroupObject, OriginalCollection);
        }

        private void OnGroupIsExpandedChanged(IExpandableGroup<T> group)
        {
            //noinspection UnsafeThread
            var insertAt = _internalCollection.IndexOf(group) + 1;

            if (group.IsExpanded)
            {
                // The difference between the end index and the start index is the number of rows
                // added, counting nested expanded groups. That number is added to this group and
                // to each ancestor.
                var indexAfterInsertingAllSubgroups = InsertGroupItems(insertAt, group, group.Items);
                SubscribeToGroupItemsChanged(group);
                IncrementOrDecrementInternalGroupItemsCountRecursively(group, indexAfterInsertingAllSubgroups - insertAt);
                return;
            }

            // Collapsing removes every row beneath the group, then subtracts the same number from
            // the group itself (bringing it to zero) and from its ancestors. Items changes are
            // listened to only while the group is expanded.
            var removedItemsCount = RemoveAllInternalGroupItems(group, insertAt);
            UnsubscribeFromGroupItemsChanged(group);
            IncrementOrDecrementInternalGroupItemsCountRecursively(group, -removedItemsCount);
        }

        private void SubscribeToGroupItemsChanged(IExpandableGroup<T> group)
        {
            var groupAsNotifyCollectionChanged = group.Items as INotifyCollectionChanged;
            if (groupAsNotifyCollectionChanged != null)
            {
                groupAsNotifyCollectionChanged.CollectionChanged += OnGroupItemsChanged;
            }
        }

        private void UnsubscribeFromGroupItemsChanged(IExpandableGroup<T> group)
        {
            var groupAsNotifyCollectionChanged = group.Items as INotifyCollectionChanged;
            if (groupAsNotifyCollectionChanged != null)
            {
                groupAsNotifyCollectionChanged.CollectionChanged -= OnGroupItemsChanged;
            }
        }

        /// <summary>
        /// The sender is either the source collection or the Items of an expanded group. The
        /// event's indices are positions within that collection and are translated to row indices
        /// before rows are changed.
        /// </summary>
        private void OnGroupItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var internalGroupIndex = GetInternalGroupIndexByItsItems(sender);
            var indexOfFirstGroupItem = internalGroupIndex + 1;

            // A sender of the source collection gives index -1, so its first child row is 0 and
            // the root sentinel is used as the group.
            var groupObject = internalGroupIndex >= 0 ? (IExpandableGroup<T>)_internalCollection[internalGroupIndex] : _rootGroupObject;
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Each new item is inserted after the rows of the previous one, and nested
                    // expanded groups bring their own rows. The final index minus the start index
                    // is the row delta.
                    var insertionIndex = GetInternalIndexForGroupItem(indexOfFirstGroupItem, e.NewStartingIndex);
                    var itemsInserted = insertionIndex;
                    foreach (var item in e.NewItems)
                    {
                        itemsInserted = InsertInternalItem(itemsInserted, groupObject, item);
                    }

                    var itemsCountDelta = itemsInserted - insertionIndex;
                    IncrementOrDecrementInternalGroupItemsCountRecursively(groupObject, itemsCountDelta);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    var removeAt = GetInternalIndexForGroupItem(indexOfFirstGroupItem, e.OldStartingIndex);
                    var removedItemsCount = 0;
                    // Every removal happens at the same index because each removal shifts the next
                    // row up. The running total includes any nested rows of removed expanded
                    // groups.
                    for (var i = 0; i < e.OldItems.Count; i++)
                    {
                        removedItemsCount += RemovedInternalItem(removeAt, _internalCollection[removeAt]);
                    }

                    IncrementOrDecrementInternalGroupItemsCountRecursively(groupObject, -removedItemsCount);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // Only single-item replaces are handled. The old row and its nested rows are
                    // removed, the new item is inserted in its place, and the counts are adjusted
                    // by the difference.
                    if (e.OldItems.Count > 1)
                    {
                        throw new System.NotSupportedException(string.Format("Only replace of one element at a time is supported, but was {0} items replaced", e.OldItems.Count));
                    }

                    var oldItemIndex = GetInternalIndexForGroupItem(indexOfFirstGroupItem, e.OldStartingIndex);
                    var oldItem = e.OldItems[0];
                    var newItem = e.NewItems[0];
                    var removedCount = RemovedInternalItem(oldItemIndex, oldItem);
                    var insertedCount = InsertInternalItem(oldItemIndex, groupObject, newItem) - oldItemIndex;
                    IncrementOrDecrementInternalGroupItemsCountRecursively(groupObject, insertedCount - removedCount);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // A reset drops every row of the group and rebuilds them from its Items (or
                    // from the source collection for the root). The counts move by new minus old.
                    var groupChildrenCount = RemoveAllInternalGroupItems(groupObject, indexOfFirstGroupItem);
                    var items = groupObject is IExpandableGroup<T> ? ((IExpandableGroup<T>)groupObject).Items : OriginalCollection;
                    var insertedChildCount = InsertGroupItems(indexOfFirstGroupItem, groupObject, items) - indexOfFirstGroupItem;
                    IncrementOrDecrementInternalGroupItemsCountRecursively(groupObject, insertedChildCount - groupChildrenCount);
                    break;
                default:
                    // Move and any other action throw.
                    throw new System.ArgumentOutOfRangeException("Action", string.Format("Only Add, Remove, Replace and Reset actions are supported. Was: '{0}'", e.Action));
            }
        }

        /// <summary>
        /// Skips the rows shown beneath earlier sibling groups. For example, with a first child row
        /// at 4, a source index of 2 and an expanded child group at 4 with count 2 followed by a
        /// plain item, the result goes 4→5→7→8 and returns 8.
        /// </summary>
        private int GetInternalIndexForGroupItem(int indexOfFirstGroupItem, int index)
        {
            var internalIndex = indexOfFirstGroupItem;
            for (var i = 0; i < index; i++)
            {
                var internalItem = _internalCollection[internalIndex++];
                //noinspection UnsafeThread
                var internalGroup = internalItem as IExpandableGroup<T>;
                if (internalGroup == null)
                {
                    continue;
                }

                var internalGroupInfo = _groupInfos[internalGroup];
                internalIndex += internalGroupInfo.InternalItemsCount;
            }

            return internalIndex;
        }

        /// <summary>
        /// Returns the index just after the last row it inserted. A plain item or a collapsed group
        /// advances by 1; an expanded group holding two plain items advances by 3.
        /// </summary>
        private int InsertInternalItem(int insertAt, object parentGroup, object newItem)
        {
            _internalCollection.Insert(insertAt, newItem);
            insertAt++;
            //noinspection UnsafeThread
            var newGroupItem = newItem as IExpandableGroup<T>;
            if (newGroupItem == null)
            {
                return insertAt;
            }

            // Every group row, collapsed or not, is watched for IsExpanded changes and gets a
            // GroupInfo with the given parent.
            newGroupItem.IsExpandedChanged += OnGroupIsExpandedChanged;
            var groupInfo = new GroupInfo(parentGroup, newGroupItem);
            _groupInfos.Add(newGroupItem, groupInfo);

            if (!newGroupItem.IsExpanded)
            {
                return insertAt;
            }

            SubscribeToGroupItemsChanged(newGroupItem);
            var indexBeforeInsertingItems = insertAt;
            insertAt = InsertGroupItems(insertAt, newGroupItem, newGroupItem.Items);
            // The group's count includes all nested rows, because InsertGroupItems recurses
            // through InsertInternalItem.
            groupInfo.InternalItemsCount = insertAt - indexBeforeInsertingItems;

            return insertAt;
        }

        private int InsertGroupItems(int insertAt, object group, IEnumerable items)
        {
            foreach (var item in items)
            {
                insertAt = InsertInternalItem(insertAt, group, item);
            }

            return insertAt;
        }

        /// <summary>
        /// Returns the number of rows removed: 1 for the item itself plus any rows shown beneath
        /// it. Removing a group also drops its handlers and its GroupInfo.
        /// </summary>
        private int RemovedInternalItem(int removeAt, object removedItem)
        {
            _internalCollection.RemoveAt(removeAt);

            var expandableGroup = removedItem as IExpandableGroup<T>;
            if (expandableGroup == null)
            {
                return 1;
            }

            expandableGroup.IsExpandedChanged -= OnGroupIsExpandedChanged;
            var internalItemsCount = 0;
            if (expandableGroup.IsExpanded)
            {
                internalItemsCount = RemoveAllInternalGroupItems(expandableGroup, removeAt);
            }

            UnsubscribeFromGroupItemsChanged(expandableGroup);
            _groupInfos.Remove(expandableGroup);
            return internalItemsCount + 1;
        }

        /// <summary>
        /// Rows are removed at a fixed index until the group's stored count has been covered. The
        /// return value is that stored count, and the group's own entry is left for the caller to
        /// adjust.
        /// </summary>
        private int RemoveAllInternalGroupItems(object expandableGroup, int removeAt)
        {
            var groupInfo = _groupInfos[expandableGroup];
            var removedItems = 0;
            while (removedItems < groupInfo.InternalItemsCount)
            {
                removedItems += RemovedInternalItem(removeAt, _internalCollection[removeAt]);
            }

            var removedItemsCount = groupInfo.InternalItemsCount;
            return removedItemsCount;
        }

        private void IncrementOrDecrementInternalGroupItemsCountRecursively(object group, int increment)
        {
            // Starts at the given group and follows ParentGroup up to the root, whose null parent
            // ends the loop.
            for (var groupObject = group; groupObject != null; groupObject = _groupInfos[groupObject].ParentGroup)
            {
                var groupInfo = _groupInfos[groupObject];
                groupInfo.InternalItemsCount += increment;
            }
        }

        private int GetInternalGroupIndexByItsItems(object items)
        {
            // The source collection maps to -1. A group is matched when its Items reference equals
            // the sender, and the group's row index is returned.
            if (object.Equals(items, OriginalCollection))
            {
                return -1;
            }

            var internalIndex = 0;
            foreach (var internalItem in _internalCollection)
            {
                //noinspection UnsafeThread
                var internalGroup = internalItem as IExpandableGroup<T>;
                if (internalGroup != null && internalGroup.Items == items)
                {
                    break;
                }

                internalIndex++;
            }

            return internalIndex;
        }

        #region Dispose

        public void Dispose()
        {
            // Snapshots the entries, then detaches from each group; the root sentinel is skipped
            // by the cast. The source subscription is then released and the source is disposed
            // through DisposeIfDisposable.
            foreach (var groupInfo in _groupInfos.Values.ToArray())
            {
                var group = groupInfo.Group as IExpandableGroup<T>;
                if (group != null)
                {
                    group.IsExpandedChanged -= OnGroupIsExpandedChanged;
                    UnsubscribeFromGroupItemsChanged(group);
                }
            }

            if (OriginalCollectionAsNotifyCollectionChanged != null)
            {
                OriginalCollectionAsNotifyCollectionChanged.CollectionChanged -= OnGroupItemsChanged;
            }

            OriginalCollection.DisposeIfDisposable();
        }

        #endregion Dispose

        /// <summary>
        /// Per-group record: the parent key for walking upward and the number of rows currently
        /// shown beneath the group.
        /// </summary>
        private class GroupInfo
        {
            public GroupInfo(object parentGroup, object group)
            {
                ParentGroup = parentGroup;
                Group = group;
            }

            public object ParentGroup { get; }
            public object Group { get; }
            public int InternalItemsCount { get; set; }
        }
    }
}
