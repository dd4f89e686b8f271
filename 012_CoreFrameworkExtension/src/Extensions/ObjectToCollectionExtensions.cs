/*
 * Wraps one element into a new single-item array or List; a null element still yields one item.
 */
using System.Collections.Generic;

namespace Core.Framework.Extension.Extensions {
    public static class ObjectToCollectionExtensions {
        public static T[] AsArray<T>(this T element) {
            return new[] {element};
        }

        public static List<T> AsList<T>(this T element) {
            return new List<T> {element};
        }
    }
}
