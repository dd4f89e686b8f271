// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Collections;

namespace MvvmCross.Binding.ExtensionMethods
{
    /// <summary>
    /// Position and count on an untyped items source.
    /// </summary>
    public static class MvxEnumerableExtensions
    {
        public static int Count(this IEnumerable enumerable)
        {
            if (enumerable == null)
            {
                return 0;
            }

            if (enumerable is ICollection collection)
            {
                return collection.Count;
            }

            var count = 0;
            foreach (var unused in enumerable)
            {
                count++;
            }

            return count;
        }

        public static object ElementAt(this IEnumerable enumerable, int position)
        {
            if (enumerable is IList list)
            {
                return list[position];
            }

            var index = 0;
            foreach (var item in enumerable)
            {
                if (index++ == position)
                {
                    return item;
                }
            }

            throw new ArgumentOutOfRangeException(nameof(position));
        }

        public static int GetPosition(this IEnumerable enumerable, object value)
        {
            if (enumerable == null)
            {
                return -1;
            }

            if (enumerable is IList list)
            {
                return list.IndexOf(value);
            }

            var index = 0;
            foreach (var item in enumerable)
            {
                if (Equals(item, value))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }
    }
}
