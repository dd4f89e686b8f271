/*
 * A list whose add, remove and snapshot operations each run inside one lock. Remove takes out only
 * the first equal item. ToArray returns a copy, so callers can iterate it while other threads keep
 * changing the list.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Core.Framework.Extension.Collections
{
    public class SynchronizedList<T>
    {
        private readonly object _lock = new object();
        private readonly List<T> _list = new List<T>();

        private void Synchronize([NotNull]Action action)
        {
            lock (_lock)
            {
                action();
            }
        }

        public void Add(T item)
        {
            Synchronize(() => _list.Add(item));
        }

        public void Remove(T item)
        {
            Synchronize(() => _list.Remove(item));
        }

        [NotNull]
        public T[] ToArray()
        {
            T[] result = null;
            Synchronize(() => result = _list.ToArray());
            return result;
        }
    }
}
