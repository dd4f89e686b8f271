using System;

namespace Core.Framework.Extension.Extensions {
    public static class StringEnumExtension {
        /// <summary>
        /// Converts string to enum correctly with null checking and default value
        /// else returns default value (null)
        /// </summary>
        /// <typeparam name="TEnum">Type of enum to convert</typeparam>
        /// <param name="source">string source</param>
        #pragma warning disable
        public static TEnum ToEnum<TEnum>(this string source) {
        #pragma warning restore
            // Null or empty yields default(TEnum); any other unknown text makes Enum.Parse throw.
            return string.IsNullOrEmpty(source) ? default(TEnum) : (TEnum) Enum.Parse(typeof(TEnum), source);
        }
        
        public static TEnum? ToEnumOrNull<TEnum>(this string source, bool ignoreCase = false) where TEnum : struct {
            // Returns null instead of throwing for null, empty or unparsable text.
            return string.IsNullOrEmpty(source) || !Enum.TryParse(source, ignoreCase, out TEnum result) ? (TEnum?) null : result;
        }
    }
}
