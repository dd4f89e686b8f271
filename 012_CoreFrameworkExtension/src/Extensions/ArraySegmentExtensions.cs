using System;
using System.Collections.Generic;

namespace Core.Framework.Extension.Extensions
{
    public static class ArraySegmentExtensions
    {
        /// <summary>
        /// Yields the segment's items in order, from Offset up to Offset + Count; the array is read
        /// lazily, so later writes to it show up in an enumeration not yet run.
        /// </summary>
        public static IEnumerable<T> SegmentAsEnumerable<T>(this ArraySegment<T> segment)
        {
            for (var i = segment.Offset; i < segment.Offset + segment.Count; i++)
            {
                yield return segment.Array[i];
            }
        }
    }
}
