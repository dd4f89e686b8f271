using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Framework.Extension.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// A plain cast: a value of another type throws InvalidCastException.
        /// </summary>
        public static T CastTo<T>(this object value)
        {
            return (T)value;
        }

        /// <summary>
        /// True when the value equals any of the given values, compared by the default equality
        /// of T.
        /// </summary>
        public static bool In<T>(this T value, params T[] values)
        {
            return values.Contains(value, EqualityComparer<T>.Default);
        }

        public static bool NotIn<T>(this T value, params T[] values)
        {
            return !value.In(values);
        }

        /// <summary>
        /// Disposes the object only when it implements IDisposable; null does nothing.
        /// </summary>
        public static void DisposeIfDisposable(this object value)
        {
            (value as IDisposable)?.Dispose();
        }
    }
}
