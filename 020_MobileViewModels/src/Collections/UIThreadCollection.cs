/*
 * Keeps a private list copy of a source collection for UI-thread readers, and applies source
 * changes to that copy on the UI thread. Change events from the source, raised on whichever thread
 * changes it, are queued through the UI dispatcher with high priority and a cancellation token.
 * When a queued change runs, it updates the list and then raises Count and collection-changed
 * notifications. Readers and event accessors assert they are on the UI thread. Every mutating
 * member throws, and Dispose detaches from the source and cancels the token given to each queued
 * dispatch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Application;

namespace Mobile.ViewModels.Collections
{
    public class UIThreadCollection<T> : MemoryTrackingObject, IUIThreadCollection<T>, IExpandableCollectionAdapter
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("UIThreadCollection");
        private static readonly PropertyChangedEventArgs _countChangedArgs = new PropertyChangedEventArgs(nameof(Count));
        private readonly CancellationToken _cancellationToken;
        /// <summary>
        /// Some observables propagates it's values over async calls (e.g. rx's ObserveOn) 
        /// so we need to cancel main thread's propagation after the target observable is disposed,
        /// otherwise main thread's propagation is disposed when the target observable is disposed and async propagation is never canceled.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// The copy that readers see. It is filled in the constructor and after that changes only
        /// in code run through the dispatcher.
        /// </summary>
        private readonly List<T> _internalList;

        private readonly INotifyCollectionChanged _notificationCollection;
        private readonly IEnumerable _sourceCollection;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Backing delegates for the public events. They are changed only through the UI-asserted
        /// accessors and invoked from dispatched code.
        /// </summary>
        private NotifyCollectionChangedEventHandler _collectionChanged;
        private PropertyChangedEventHandler _propertyChanged;

        public UIThreadCollection(IUIThreadDispatcher uiThreadDispatcher, IEnumerable sourceCollection)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _sourceCollection = sourceCollection;
            // The initial contents are copied on the constructing thread, before the subscription
            // to the source's changes.
            _internalList = _sourceCollection.Cast<T>().ToList();
            _notificationCollection = sourceCollection as INotifyCollectionChanged;
            if (_notificationCollection != null)
            {
                _notificationCollection.CollectionChanged += OnNotifyCollectionChangedInMainThread;
            }

            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
        }

        private ICollection InternalListAsICollection => _internalList;

        #region IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator forwards to the generic one over the internal list.
            ThreadAssert.IsUI();
            return GetEnumerator();
        }

        public IEnumerator<T> GetEnumerator()
        {
            ThreadAssert.IsUI();
            return _internalList.GetEnumerator();
        }

        #endregion IEnumerable

        #region ICollection<T>

        public bool Contains(T item) //IList and ICollection
        {
            ThreadAssert.IsUI();
            return _internalList.Contains(item);
        }

        public int Count => _internalList.Count;

        public bool IsReadOnly => true;

        #endregion

        #region IList<T>

        public int IndexOf(T item) //IList and IList<T>
        {
            ThreadAssert.IsUI();
            return _internalList.IndexOf(item);
        }

        public T this[int index] //IList and IList<T>
        {
            get
            {
                ThreadAssert.IsUI();
                return _internalList[index];
            }
            set => throw new NotSupportedException();
        }

        #endregion IList<T>

        #region INotifyCollectionChanged

        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                ThreadAssert.IsUI();
                _collectionChanged += value;
            }
            remove
            {
                ThreadAssert.IsUI();
                _collectionChanged -= value;
            }
        }

        #endregion INotifyCollectionChanged

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                ThreadAssert.IsUI();
                _propertyChanged += value;
            }
            remove
            {
                ThreadAssert.IsUI();
                _propertyChanged -= value;
            }
        }

        #endregion INotifyPropertyChanged

        #region ICollection

        public bool IsSynchronized => false;

        public object SyncRoot { get; } = new object();

        #endregion ICollection

        #region IList

        /// <summary>
        /// Each mutating member asserts the UI thread, then throws NotSupportedException.
        /// </summary>
        public int Add(object value) //IList
        {
            ThreadAssert.IsUI();
            throw new NotSupportedException();
        }

        public bool Contains(object value) //IList
        {
            ThreadAssert.IsUI();
            // The value is cast to T, so an object of another type throws instead of returning
            // false.
            return _internalList.Contains((T)value);
        }

        public int IndexOf(object value) //IList
        {
            ThreadAssert.IsUI();
            return _internalList.IndexOf((T)value);
        }

        public void Insert(int index, object value) //IList
        {
            ThreadAssert.IsUI();
            throw new NotSupportedException();
        }

        public bool IsFixedSize => false;

        public void Remove(object value) //IList
        {
            ThreadAssert.IsUI();
            throw new NotSupportedException();
        }

        object IList.this[int index] //IList
        {
            get
            {
                ThreadAssert.IsUI();
                return _internalList[index];
            }
            set => throw new NotSupportedException();
        }

        #endregion IList

        public void CopyTo(System.Array array, int index)
        {
            ThreadAssert.IsUI();
            InternalListAsICollection.CopyTo(array, index);
        }

        public void CopyTo(T[] array, int arrayIndex) //ICollection<T>
        {
            ThreadAssert.IsUI();
            _internalList.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Exposes the source collection, not the copy, to meet IExpandableCollectionAdapter.
        /// </summary>
        public IEnumerable OriginalCollection => _sourceCollection;

        #region Work with internal collection

        /// <summary>
        /// Runs on the UI thread. It replaces the whole list, then raises Reset followed by a Count
        /// change.
        /// </summary>
        private void ResetCollection(IEnumerable<T> copy)
        {
            _internalList.Clear();
            _internalList.AddRange(copy);

            _collectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            _propertyChanged?.Invoke(this, _countChangedArgs);
        }

        private void OnNotifyCollectionChangedInMainThread(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // The copy is taken on the raising thread when the event fires, so the dispatched
                // reset shows the source as it was at that moment.
                var collectionCopy = _sourceCollection.Cast<T>().ToArray();
                _uiThreadDispatcher.ExecuteAsync(() => ResetCollection(collectionCopy),
                    DispatcherPriority.High, _cancellationToken);
                return;
            }

            // Other actions pass the original event args along. Their indices are replayed against
            // the list later, so they only match if the queued updates run in the order they were
            // raised.
            _uiThreadDispatcher.ExecuteAsync(() => RaiseCollectionChangedInUIThread(e),
                DispatcherPriority.High, _cancellationToken);
        }

        private void RaiseCollectionChangedInUIThread(NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    try
                    {
                        // An index past the end of the list (or -1) throws; the state is logged
                        // and the exception rethrown.
                        _internalList.InsertRange(e.NewStartingIndex, e.NewItems.Cast<T>());
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        LogDiagnostics(e, nameof(ArgumentOutOfRangeException));
                        throw;
                    }

                    break;
                case NotifyCollectionChangedAction.Move:
                    // Only single-item moves are handled.
                    if (e.NewItems.Count > 1)
                    {
                        throw new InvalidOperationException(string.Format("Can move only one element at a time. Attempted: {0}", e.NewItems.Count));
                    }

                    // Remove and then reinsert. Moving from 0 to 2 in [a,b,c] gives [b,c] and then
                    // [b,c,a].
                    var oldItem = _internalList[e.OldStartingIndex];
                    _internalList.RemoveAt(e.OldStartingIndex);
                    _internalList.Insert(e.NewStartingIndex, oldItem);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    try
                    {
                        // The number of items removed is the number of OldItems that are of type
                        // T. For example, OldItems [a, null] with a reference type T removes 1,
                        // because OfType skips nulls.
                        _internalList.RemoveRange(e.OldStartingIndex, e.OldItems.OfType<T>().Count());
                    }
                    catch (ArgumentException)
                    {
                        LogDiagnostics(e, nameof(ArgumentException));
                        throw;
                    }

                    break;
                case NotifyCollectionChangedAction.Replace:
                    // Each new item overwrites the slot at OldStartingIndex plus its offset, so
                    // the list length does not change. The count of OldItems is not checked.
                    for (var i = 0; i < e.NewItems.Count; ++i)
                    {
                        _internalList[e.OldStartingIndex + i] = (T)e.NewItems[i];
                    }
                    break;
                default:
                    // Reset never gets here, because it goes to ResetCollection; any other action
                    // throws.
                    throw new ArgumentOutOfRangeException();
            }

            // Count is announced for every action, Move and Replace included, and always before
            // the collection change.
            _propertyChanged?.Invoke(this, _countChangedArgs);

            // Only these two exception types from listeners are logged before being rethrown;
            // other exceptions propagate unlogged.
            try
            {
                _collectionChanged?.Invoke(this, e);
            }
            catch (ArgumentOutOfRangeException)
            {
                LogDiagnostics(e, nameof(ArgumentOutOfRangeException));
                throw;
            }
            catch (NullReferenceException)
            {
                LogDiagnostics(e, nameof(NullReferenceException));
                throw;
            }
        }

        private void LogDiagnostics(NotifyCollectionChangedEventArgs collectionChangedEventArgs, string exceptionName)
        {
            // Builds a multi-line Info entry with the instance hash code, the local time, the list
            // count, the item type, the action, both indices and the sizes of NewItems and
            // OldItems (blank when null).
            var diagnosticsMessage = new StringBuilder(250);
            diagnosticsMessage.AppendLine(string.Format("{0} {1} on internal collection synchronization. Diagnostics from UIThreadCollection",
                GetHashCode(), exceptionName));
            diagnosticsMessage.AppendLine(string.Format("Date: {0:O}", DateTime.Now));
            diagnosticsMessage.AppendLine(string.Format("{0} count: {1}", nameof(_internalList), _internalList.Count));
            diagnosticsMessage.AppendLine("Items type: " + GetItemTypeName());
            diagnosticsMessage.AppendLine(string.Format("{0}: {1}", nameof(NotifyCollectionChangedEventArgs.Action), collectionChangedEventArgs.Action));
            diagnosticsMessage.AppendLine(string.Format("{0}: {1}", nameof(NotifyCollectionChangedEventArgs.NewStartingIndex), collectionChangedEventArgs.NewStartingIndex));
            diagnosticsMessage.AppendLine(string.Format("{0}: {1}", nameof(NotifyCollectionChangedEventArgs.OldStartingIndex), collectionChangedEventArgs.OldStartingIndex));
            diagnosticsMessage.AppendLine(string.Format("{0} count: {1}", nameof(NotifyCollectionChangedEventArgs.NewItems), collectionChangedEventArgs.NewItems?.Count));
            diagnosticsMessage.AppendLine(string.Format("{0} count: {1}", nameof(NotifyCollectionChangedEventArgs.OldItems), collectionChangedEventArgs.OldItems?.Count));
            diagnosticsMessage.AppendLine();
            _logger.Info(diagnosticsMessage.ToString());
        }

        private string GetItemTypeName()
        {
            // A concrete T names itself. For object, the first source item's type is used, then
            // the first list item's type, and null when both are empty.
            var genericType = typeof(T);
            if (genericType != typeof(object))
            {
                return genericType.FullName;
            }

            if (_sourceCollection.Cast<object>().Count() > 0)
            {
                return _sourceCollection.Cast<object>().First().GetType().FullName;
            }

            var internalListItem = _internalList.FirstOrDefault();
            return internalListItem?.GetType().FullName;
        }

        #endregion Work with internal collection

        #region Dispose

        /// <summary>
        /// The order is: stop receiving source events, dispose the source if it is disposable, then
        /// cancel and dispose the token source shared by pending dispatches.
        /// </summary>
        public virtual void Dispose()
        {
            if (_notificationCollection != null)
            {
                _notificationCollection.CollectionChanged -= OnNotifyCollectionChangedInMainThread;
            }

            _sourceCollection.DisposeIfDisposable();
            _cancellationTokenSource.CancelAndDispose();
        }

        #endregion

        #region IList

        public void Add(T item)
        {
            ThreadAssert.IsUI();
            throw new NotSupportedException();
        }

        public void Clear()
        {
            ThreadAssert.IsUI();
            throw new NotSupportedException();
        }

        public bool Remove(T item)
        {
            ThreadAssert.IsUI();
            throw new NotSupportedException();
        }

        public void Insert(int index, T item)
        {
            ThreadAssert.IsUI();
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            ThreadAssert.IsUI();
            throw new NotSupportedException();
        }

        #endregion IList
    }
}
