using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Core.Framework.Extension.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Copies the items first, so the result is a snapshot: a lazy query is run once and later
        /// changes of the source do not show through, and the result cannot be cast back to the
        /// source to change it.
        /// </summary>
        public static IReadOnlyCollection<T> AsReadOnlyCollection<T>(this IEnumerable<T> source)
        {
            return new ReadOnlyCollection<T>(source.ToArray());
        }
    }
}
