/*
 * Turns references and nullable values into strings, with fallbacks for null.
 */
using System;

namespace Core.Framework.Extension.Extensions {
    public static class NullableExtensions {
        public static string GetValueOrDefault<T>(this T value, string defValue = null) where T : class {
            // A null value, or a ToString that returns null, falls back to defValue and then to an
            // empty string.
            return value?.ToString() ?? defValue ?? string.Empty;
        }

        public static string GetValueOrDefault<T>(this T? value, Func<T?, string> funcValue, string defaultV = null) where T : struct {
            // funcValue runs only when the value is present.
            return value == null ? (defaultV ?? string.Empty) : funcValue(value);
        }

        public static string ToStringOrDefault<T>(this T? nullable, string defaultValue) where T : struct {
            return nullable?.ToString() ?? defaultValue;
        }
    }
}
