using System;
using System.Collections;
using System.Collections.Generic;

namespace Core.Framework.Extension.Extensions {
    public static class ListExtensions {
        public static bool IsIndexInRange(this IList list, int index) {
            return index >= 0 && index < list.Count;
        }

        /// <summary>
        /// IndexOf finds the first occurrence, so a duplicate of the last item earlier in the list
        /// returns false; an empty list gives -1 against -1.
        /// </summary>
        public static bool IsLast<T>(this IList<T> list, T item) {
            return list.IndexOf(item) == list.Count - 1;
        }

        /// <summary>
        /// Swaps in place through the generic indexer; an odd middle element stays put.
        /// </summary>
        public static void ReverseContentWithoutBoxing<T>(this IList<T> list) {
            for (int i = 0, j = list.Count - 1; i < j; i++, j--) {
                T field = list[i];
                list[i] = list[j];
                list[j] = field;
            }
        }

        /// <summary>
        /// A new array of count items starting at index; later changes of the list do not show in it.
        /// </summary>
        public static T[] GetArray<T>(this IList<T> list, int index, int count) {
            var result = new T[count];
            for (var i = 0; i < count; i++) {
                result[i] = list[index + i];
            }
            return result;
        }
    }
}
