namespace Core.Framework.Extension.Extensions
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    /// <summary> Extensions for the Array class/type. </summary>
    public static class ArrayExtensions
    {
        /// <summary> Concatenates two ICollection&lt;T&gt; elements. </summary>
        ///
        /// <typeparam name="T"> Any type which implements ICollection&lt;T&gt;. </typeparam>
        /// <param name="thisArray">  The ICollection element this method applies on. </param>
        /// <param name="otherArray"> The ICollection to the concatenated to the first one. </param>
        ///
        /// <returns> The concatenation of both ICollections. </returns>
        public static T[] ConcatArrays<T>(this ICollection<T> thisArray, params T[] otherArray)
        {
            // The params form lets single items be appended, e.g. list.ConcatArrays(x, y).
            return thisArray.ConcatArrays((ICollection<T>)otherArray);
        }

        /// <summary> Concatenates two ICollection&lt;T&gt; elements. </summary>
        ///
        /// <typeparam name="T"> Any type which implements ICollection&lt;T&gt;. </typeparam>
        /// <param name="thisArray">  The ICollection element this method applies on. </param>
        /// <param name="otherArray"> The ICollection to the concatenated to the first one. </param>
        ///
        /// <returns> The concatenation of both ICollections. </returns>
        public static T[] ConcatArrays<T>(this ICollection<T> thisArray, ICollection<T> otherArray)
        {
            // Sized from both counts up front, e.g. 3 + 2 gives 5 slots, with the second
            // collection copied starting at index 3.
            var result = new T[thisArray.Count + otherArray.Count];
            thisArray.CopyTo(result, 0);
            otherArray.CopyTo(result, thisArray.Count);
            return result;
        }

        /// <summary> Returns a new array with concatenated items of all given collections. </summary>
        ///
        /// <typeparam name="T">  Any type which implements ICollection&lt;T&gt;. </typeparam>
        /// <param name="arrays"> All array-like collections. </param>
        ///
        /// <returns> The concatenated array. </returns>
        public static T[] ConcatArrays<T>(ICollection<T[]> arrays)
        {
            // A null entry in the collection throws here, before any copying starts.
            var result = new T[arrays.Sum(arg => arg.Length)];
            var offset = 0;

            foreach (var array in arrays)
            {
                array.CopyTo(result, offset);
                offset += array.Length;
            }

            return result;
        }

        /// <summary> Filters the input array by the assigned filter predicate. </summary>
        ///
        /// <typeparam name="T1"> Any type implicitly or explicitly convertible to T. </typeparam>
        /// <param name="collection">        The collection to filter. </param>
        /// <param name="filterPredicate">   The filter predicate. </param>
        ///
        /// <returns> The filtered array. </returns>
        public static T1[] FilterCollection<T1>(this ICollection<T1> collection, Func<T1, bool> filterPredicate)
        {
            return collection.FilterCountedEnumerable(collection.Count, filterPredicate);
        }

        /// <summary> Filters the input readOnlyCollection by the assigned filter predicate. </summary>
        ///
        /// <typeparam name="T1"> Generic type parameter. </typeparam>
        /// <param name="collection">        The collection to filter. </param>
        /// <param name="filterPredicate">   The filter predicate. </param>
        ///
        /// <returns> The filtered array. </returns>
        public static IReadOnlyCollection<T1> FilterReadOnlyCollection<T1>(this IReadOnlyCollection<T1> collection, Func<T1, bool> filterPredicate)
        {
            return collection.FilterCountedEnumerable(collection.Count, filterPredicate).AsReadOnlyCollection();
        }

        /// <summary>
        /// Preallocates the full count and trims afterwards; count must match the number of
        /// enumerated items, otherwise the buffer overflows or leaves empty slots.
        /// </summary>
        private static T1[] FilterCountedEnumerable<T1>(this IEnumerable<T1> collection, int count, Func<T1, bool> filterPredicate)
        {
            var items = new T1[count];
            var index = 0;
            foreach (var item in collection)
            {
                if (filterPredicate(item))
                {
                    items[index] = item;
                    index++;
                }
            }

            // When every item passes, the buffer is returned as is, with no second copy.
            if (index == items.Length)
            {
                return items;
            }

            // Example: 5 items with 2 passing gives a 2-element copy of the first 2 slots.
            var results = new T1[index];
            Array.Copy(items, results, index);
            return results;
        }

        /// <summary> Selects value of the enumeration and returns an array. </summary>
        ///
        /// <typeparam name="T1"> Type of an input value. </typeparam>
        /// <typeparam name="T2"> Type of an output value. </typeparam>
        /// <param name="collection">      The collection to convert. </param>
        /// <param name="selectFunc">      The function to execute for each item in the collection. </param>
        /// <param name="wherePredicate">  (Optional) The optional where-Predicate for the LINQ query. </param>
        ///
        /// <returns> An array containing all selected values. </returns>
        public static T2[] SelectArray<T1, T2>(
            this IReadOnlyCollection<T1> collection,
            Func<T1, T2> selectFunc,
            Func<T1, bool> wherePredicate = null)
        {
            return collection.SelectArray((value, index) => selectFunc(value), wherePredicate);
        }

        /// <summary> Selects value of the enumeration and returns an array. </summary>
        ///
        /// <typeparam name="T1"> Type of an input value. </typeparam>
        /// <typeparam name="T2"> Type of an output value. </typeparam>
        /// <param name="collection">      The collection to convert. </param>
        /// <param name="selectFunc">      The function to execute for each item in the collection. </param>
        /// <param name="wherePredicate">  (Optional) The optional where-Predicate for the LINQ query. </param>
        ///
        /// <returns> An array containing all selected values. </returns>
        public static T2[] SelectArray<T1, T2>(
            this IReadOnlyCollection<T1> collection,
            Func<T1, int, T2> selectFunc,
            Func<T1, bool> wherePredicate = null)
        {
            // itemsIndex counts every source item, including rejected ones, so selectFunc receives
            // the original position and not the output position.
            var items = new T2[collection.Count];
            var index = 0;
            var itemsIndex = 0;
            foreach (var item in collection)
            {
                if (wherePredicate is null || wherePredicate(item))
                {
                    items[index] = selectFunc(item, itemsIndex);
                    index++;
                }

                itemsIndex++;
            }

            if (index == items.Length)
            {
                return items;
            }

            var results = new T2[index];
            Array.Copy(items, results, index);
            return results;
        }

        /// <summary> Selects value of the enumeration and returns a list. </summary>
        ///
        /// <typeparam name="T1"> Type of an input value. </typeparam>
        /// <typeparam name="T2"> Type of an output value. </typeparam>
        /// <param name="collection">      The collection to convert. </param>
        /// <param name="selectFunc">      The function to execute for each item in the collection. </param>
        /// <param name="wherePredicate">  (Optional) The optional where-Predicate for the LINQ query. </param>
        ///
        /// <returns> An array containing all selected values. </returns>
        public static List<T2> SelectList<T1, T2>(
            this ICollection<T1> collection,
            Func<T1, T2> selectFunc,
            Func<T1, bool> wherePredicate = null)
        {
            var items = new List<T2>(collection.Count);
            foreach (var item in collection)
            {
                // A null predicate keeps every item.
                if (!(wherePredicate is null) && !wherePredicate(item))
                {
                    continue;
                }

                items.Add(selectFunc(item));
            }

            return items;
        }

        /// <summary> Converts this instance to an array of bytes. </summary>
        ///
        /// <typeparam name="T"> Passed type must be ensured by 'T:struct'. </typeparam>
        /// <param name="source"> The source collection object. </param>
        /// <returns> The converted byte array. </returns>
        public static byte[] ToByteArray<T>(this IEnumerable<T> source)
            where T : struct
        {
            return source.ToArray().ToByteArray();
        }

        /// <summary> Converts the struct array to a byte array. </summary>
        ///
        /// <typeparam name="T"> Passed type must be ensured by 'T:struct'. </typeparam>
        /// <param name="source"> Source array. </param>
        /// <exception cref="ArgumentNullException"> Thrown when a value passed as method-call parameter was null. </exception>
        /// <returns> The converted byte array. </returns>
        public static byte[] ToByteArray<T>(this T[] source)
            where T : struct
        {
            if (source is null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            if (source.Length == 0)
            {
                return Array.Empty<byte>();
            }

            // Pinning stops the GC from moving the array while its raw memory is copied.
            var handle = GCHandle.Alloc(source, GCHandleType.Pinned);
            try
            {
                var pointer = handle.AddrOfPinnedObject();
                // Byte length is element count times the managed size of the pinned elements, e.g.
                // 4 ints give 16 bytes.
                var destination = new byte[source.Length * Unsafe.SizeOf<T>()];
                Marshal.Copy(pointer, destination, 0, destination.Length);
                return destination;
            }
            finally
            {
                if (handle.IsAllocated)
                {
                    handle.Free();
                }
            }
        }

        /// <summary> Converts the byte array to a struct array. </summary>
        ///
        /// <typeparam name="T"> Passed type must be ensured by 'T:struct'. </typeparam>
        /// <param name="source"> Source array. </param>
        /// <exception cref="ArgumentNullException"> Thrown when a value passed as method-call parameter was null. </exception>
        /// <returns> The converted struct array. </returns>
        public static T[] ToStructArray<T>(this byte[] source)
            where T : struct
        {
            if (source is null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            if (source.Length == 0)
            {
                return Array.Empty<T>();
            }

            // Integer division drops a trailing partial element, e.g. 10 bytes of 4-byte elements
            // give 2 elements, and the trailing bytes are not copied.
            var destination = new T[source.Length / Unsafe.SizeOf<T>()];
            var handle = GCHandle.Alloc(destination, GCHandleType.Pinned);
            try
            {
                var pointer = handle.AddrOfPinnedObject();
                // The copy length is the destination size, not source.Length.
                Marshal.Copy(source, 0, pointer, destination.Length * Unsafe.SizeOf<T>());
                return destination;
            }
            finally
            {
                if (handle.IsAllocated)
                {
                    handle.Free();
                }
            }
        }

        /// <summary> Reads the specified stream and returns its bytes, slices them into partitions depending on the provided value chunksize.</summary>
        /// <param name="fileContent"> The contents of the file. </param>
        /// <param name="chunkSizeInBytes"> The amount of bytes to split the data into per IEnumerable entry. </param>
        /// <returns> Bytes content of the file splitted into parts</returns>
        public static IEnumerable<byte[]> SliceOnChunks(this byte[] fileContent, int chunkSizeInBytes)
        {
            var handledAmountOfBytes = 0;
            // The do-while always yields at least once, so an empty array gives one empty chunk.
            // The final chunk may be shorter, e.g. 10 bytes in chunks of 4 give 4, 4 and 2.
            do
            {
                // Skip re-walks the array from the start for every chunk, so the total work grows
                // with the square of the chunk count.
                yield return fileContent.Skip(handledAmountOfBytes).Take(chunkSizeInBytes).ToArray();
                // A chunk size of zero or less never advances this counter, so the loop never ends
                // unless the array is empty.
                handledAmountOfBytes += chunkSizeInBytes;
            }
            while (handledAmountOfBytes < fileContent.Length);
        }
    }
}
