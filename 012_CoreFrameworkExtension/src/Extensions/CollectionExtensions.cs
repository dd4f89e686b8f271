using System.Collections.Generic;
using System.Linq;

namespace Core.Framework.Extension.Extensions
{
    public static class CollectionExtensions
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }

        /// <summary>
        /// Removes the first occurrence of each given item; items not in the collection are
        /// skipped. The items are copied first, so they may be a query over the collection itself.
        /// </summary>
        public static void RemoveRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items.ToArray())
            {
                collection.Remove(item);
            }
        }
    }
}
