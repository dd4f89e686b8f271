using System.Collections;
using System.Collections.Generic;

namespace dorlaTor.API.Collections
{
    /// <summary>
    /// Read-only wrapper over a list the owner keeps changing: it holds the list itself, not a
    /// copy, so later adds and removes show through.
    /// </summary>
    public class ReadonlyList<T> : IReadonlyList<T>
    {
        private readonly IList<T> _list;

        public ReadonlyList(IList<T> list)
        {
            _list = list;
        }

        public T this[int index] => _list[index];

        public int Count => _list.Count;

        public IEnumerator<T> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
