/*
 * Shows an original view-model collection as a read-only list, but while that collection is empty
 * it shows the fallback list _defaultCollection instead, and Count then reports 1. Each read
 * member checks the original count on every call and delegates to whichever list is active.
 * Changed subscriptions pass straight through to the original collection. Dispose detaches
 * OnOriginalCollectionChanged, which raises PropertyChanged for Count, and then disposes the
 * original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Common.ViewModels.Collections;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Collections
{
    public abstract partial class DefaultItemCollectionWrapperWithoutNotifyCollectionChanged<T> : IDefaultItemCollectionWrapper<T>
    {
        private static readonly PropertyChangedEventArgs _countChangedArgs = new PropertyChangedEventArgs("Count");

        private readonly List<T> _defaultCollection;
        private readonly IViewModelCollection<T> _originalCollection;

        public event PropertyChangedEventHandler PropertyChanged;

        public IEnumerator<T> GetEnumerator()
        {
            // Example: an empty original gives the fallback enumerator; an original with 3 items
            // gives its own enumerator.
            if (_originalCollection.Count == 0)
            {
                return _defaultCollection.GetEnumerator();
            }

            return _originalCollection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int Count
        {
            get
            {
                if (_originalCollection.Count == 0)
                {
                    // Reported as 1 whenever the original is empty, whatever _defaultCollection
                    // holds.
                    return 1;
                }

                return _originalCollection.Count;
            }
        }

        /// <summary>
        /// Handlers are added to and removed from the original collection directly; this wrapper
        /// keeps no list of them.
        /// </summary>
        public event Action Changed
        {
            add
            {
                _originalCollection.Changed += value;
            }
            remove
            {
                _originalCollection.Changed -= value;
            }
        }

        private void OnOriginalCollectionChanged()
        {
            // Uses one shared PropertyChangedEventArgs instance for every Count notification.
            PropertyChanged.Raise(this, _countChangedArgs);
        }

        /// <summary>
        /// Also disposes the original collection, so that collection must not be used after this
        /// wrapper is disposed.
        /// </summary>
        public virtual void Dispose()
        {
            _originalCollection.Changed -= OnOriginalCollectionChanged;
            _originalCollection.Dispose();
        }

        int IList.Add(object value)
        {
            throw new InvalidOperationException("Collection is readonly");
        }

        bool IList.Contains(object value)
        {
            if (_originalCollection.Count > 0)
            {
                return ((IList)_originalCollection).Contains(value);
            }

            return ((IList)_defaultCollection).Contains(value);
        }

        void IList.Clear()
        {
            throw new InvalidOperationException("Collection is readonly");
        }

        int IList.IndexOf(object value)
        {
            // Values that are not T, null included, give -1 without consulting either list;
            // Contains has no such check.
            if (!(value is T))
            {
                return -1;
            }


            if (_originalCollection.Count > 0)
            {
                return ((IList)_originalCollection).IndexOf(value);
            }

            return ((IList)_defaultCollection).IndexOf(value);
        }

        void IList.Insert(int index, object value)
        {
            throw new InvalidOperationException("Collection is readonly");
        }

        void IList.Remove(object value)
        {
            throw new InvalidOperationException("Collection is readonly");
        }

        void ICollection.CopyTo(Array array, int index)
        {
            // Copies from the original when it has items, otherwise from the fallback list.
            if (_originalCollection.Count > 0)
            {
                _originalCollection.CopyTo(array, index);

                return;
            }

            ((ICollection)_defaultCollection).CopyTo(array, index);
        }

        object ICollection.SyncRoot { get; }

        bool ICollection.IsSynchronized => false;

        bool IList.IsReadOnly => true;

        bool IList.IsFixedSize => true;

        void IList.RemoveAt(int index)
        {
            throw new InvalidOperationException("Collection is readonly");
        }

        public object this[int index]
        {
            get
            {
                // Example: with an empty original, this[0] returns _defaultCollection[0]; once the
                // original has items, the same index reads from it.
                if (_originalCollection.Count == 0)
                {
                    return _defaultCollection[index];
                }

                return _originalCollection[index];
            }
            set
            {
                throw new InvalidOperationException("Collection is readonly");
            }
        }
    }
}
