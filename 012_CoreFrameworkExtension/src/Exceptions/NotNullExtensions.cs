using System;
using JetBrains.Annotations;

namespace Core.Framework.Extension.Exceptions
{
    /// <summary>
    /// Returns the value when it is set and throws InvalidOperationException when it is null, so
    /// a value the caller knows to be set can be used in place.
    /// </summary>
    public static class NotNullExtensions
    {
        [NotNull]
        public static T NotNull<T>([CanBeNull] this T value) where T : class
        {
            if (value == null)
            {
                throw new InvalidOperationException($"Value of type {typeof(T).Name} is null");
            }

            return value;
        }

        /// <summary>
        /// Same check, with the name of the value in the message.
        /// </summary>
        [NotNull]
        public static T NotNull<T>([CanBeNull] this T value, string name) where T : class
        {
            if (value == null)
            {
                throw new InvalidOperationException($"{name} is null");
            }

            return value;
        }

        public static T NotNull<T>(this T? value) where T : struct
        {
            if (!value.HasValue)
            {
                throw new InvalidOperationException($"Value of type {typeof(T).Name}? is null");
            }

            return value.Value;
        }
    }
}
