/*
 * Two-level FIFO queue used by MobileThreadDispatcher. Low and Middle items go to separate queues,
 * Dequeue always serves Middle first, and arrival order is kept within each level.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.Threading.Priorities
{
    public class PriorityQueue<T>
    {
        private readonly Queue<T> _lowPriorityQueue = new Queue<T>();
        private readonly Queue<T> _middlePriorityQueue = new Queue<T>();

        public int Count
        {
            get { return _middlePriorityQueue.Count + _lowPriorityQueue.Count; }
        }

        public void Enqueue(T item, DispatcherPriority dispatcherPriority)
        {
            var queue = GetQueueByPriority(dispatcherPriority);
            queue.Enqueue(item);
        }

        /// <summary>
        /// When both queues are empty, the Low queue's Dequeue throws InvalidOperationException, so
        /// callers check Count first, as RunNext does.
        /// </summary>
        public T Dequeue(out DispatcherPriority priority)
        {
            if (_middlePriorityQueue.Count > 0)
            {
                priority = DispatcherPriority.Middle;
                return _middlePriorityQueue.Dequeue();
            }

            priority = DispatcherPriority.Low;
            return _lowPriorityQueue.Dequeue();
        }

        private Queue<T> GetQueueByPriority(DispatcherPriority dispatcherPriority)
        {
            switch (dispatcherPriority)
            {
                case DispatcherPriority.Low:
                    return _lowPriorityQueue;
                case DispatcherPriority.Middle:
                    return _middlePriorityQueue;
            }
            // Any other priority, including High, is rejected. The dispatcher runs High actions
            // without queueing them.
            throw new NotSupportedException(string.Format("{0} is not supported", dispatcherPriority));
        }
    }
}
