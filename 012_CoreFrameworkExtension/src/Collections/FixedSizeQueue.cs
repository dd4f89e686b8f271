/*
 * A queue capped at MaxSize in which each operation on the items takes the same lock, and Enqueue
 * drops the oldest items once the cap is exceeded. For example, with MaxSize 3, enqueuing 1, 2, 3
 * and 4 leaves 2, 3 and 4.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace Core.Framework.Extension.Collections
{
    public class FixedSizeQueue<T> : IFixedSizeQueue<T>
    {
        private readonly Queue<T> _queue = new Queue<T>();
        private readonly object _syncObject = new object();

        public FixedSizeQueue(int maxSize)
        {
            MaxSize = maxSize;
        }

        public int MaxSize { get; }
        public int Count
        {
            get
            {
                lock(_syncObject)
                    return _queue.Count;
            }
        }

        public bool IsFull
        {
            get
            {
                // Count takes the lock on its own, so if other threads enqueue or dequeue, the
                // answer may no longer hold by the time the caller acts on it.
                return Count == MaxSize;
            }
        }

        public bool Any()
        {
            lock(_syncObject)
                return _queue.Any();
        }

        public T[] GetItems()
        {
            lock(_syncObject)
                return _queue.ToArray();
        }

        public void Enqueue(T value)
        {
            lock (_syncObject)
            {
                _queue.Enqueue(value);

                while (_queue.Count > MaxSize)
                {
                    _queue.Dequeue();
                }
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when the queue is empty, as Queue&lt;T&gt; does.
        /// </summary>
        public T Dequeue()
        {
            lock(_syncObject)
                return _queue.Dequeue();
        }

        public void Clear()
        {
            lock(_syncObject)
                _queue.Clear();
        }
    }
}
