/*
 * Provides a combined filter-and-map over collections that produces an array of exact length.
 */
using System;
using System.Collections.Generic;

namespace Core.Container.Extensions
{
    internal static class ArrayExtensions
    {
        public static T2[] SelectArray<T1, T2>(
            this ICollection<T1> collection,
            Func<T1, T2> selectFunc,
            Func<T1, bool> wherePredicate = null)
        {
            return SelectArray(collection, (value, index) => selectFunc(value), wherePredicate);
        }

        private static T2[] SelectArray<T1, T2>(this ICollection<T1> collection, Func<T1,int,T2> selectFunc, Func<T1,bool> wherePredicate = null)
        {
            // Allocates for the worst case, where every item passes the filter, then trims. For
            // example, if 5 items arrive and 3 pass, slots 0 to 2 are filled and a 3-element copy
            // is returned. With no filter the first array is returned as is.
            var filteredArray = new T2[collection.Count];
            var currentCount = 0;
            var currentIndex = 0;
            foreach (var filterable in collection)
            {
                if (wherePredicate == null || wherePredicate(filterable))
                {
                    filteredArray[currentCount++] = selectFunc(filterable, currentIndex);
                }

                // The index counts every item, whether it passed or not.
                currentIndex++;
            }

            if (currentCount == filteredArray.Length)
            {
                return filteredArray;
            }

            var copiedArray = new T2[currentCount];
            Array.Copy(filteredArray, copiedArray, currentCount);
            return copiedArray;
        }
    }
}
