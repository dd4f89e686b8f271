/*
 * Formats a collection for logs by its size rather than its contents, for example "[3 items]", or
 * as "null" for a null reference.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Core.Framework.Extension.Exceptions
{
    public static class CollectionExtensions
    {
        [NotNull]
        public static string FormatForLog<T>([CanBeNull] this ICollection<T> collection)
        {
            if (collection == null)
                return "null";

            return $"[{collection.Count} items]";
        }
    }
}
