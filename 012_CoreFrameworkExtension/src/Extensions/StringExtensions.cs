/*
 * String helpers for null-tolerant checks, case-insensitive matching, formatting, casing and MD5
 * hashing; DebuggerStepThrough on the class makes the debugger step over every method.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Security.Cryptography;
using JetBrains.Annotations;

namespace Core.Framework.Extension.Extensions {
    [DebuggerStepThrough]
    public static class StringExtensions {
        public static bool CaseInsensitiveContains(this string first, string second) {
            // A null or empty search text always counts as contained, even in a null string;
            // otherwise the match is ordinal and case-insensitive, so 'Hello' contains 'ELL'.
            return IsNullOrEmpty(second) || first != null && !(first.IndexOf(second, StringComparison.OrdinalIgnoreCase) < 0);
        }

        [UsedImplicitly]
        public static bool CaseInsensitiveCompare(this string first, string second) {
            // Two nulls compare equal and give true, while one null gives false.
            return string.Compare(first, second, StringComparison.OrdinalIgnoreCase) == 0;
        }

        public static string ToValueOrDefault(this string value, string @default) {
            // Only null or empty falls back to the default; whitespace is kept.
            return string.IsNullOrEmpty(value) ? @default : value;
        }

        public static string NullToEmptyString(this string value) {
            return value ?? string.Empty;
        }

        /// <summary>
        /// The nullability attributes tell the compiler the string is not null after a false result
        /// here or a true result from HasChars.
        /// </summary>
        public static bool IsNullOrEmpty([MaybeNullWhen(true)] this string value) {
            return string.IsNullOrEmpty(value);
        }

        public static bool HasChars([NotNullWhen(true)] this string value) {
            return !string.IsNullOrEmpty(value);
        }

        public static string Format(this string value, params object[] args) {
            // Uses the current culture and throws FormatException when a placeholder index exceeds
            // the arguments.
            return string.Format(value, args);
        }

        /// <summary>
        /// Formats with the invariant culture, so numbers read the same in every locale.
        /// </summary>
        public static string InvariantFormat(this string value, params object[] args) {
            return string.Format(global::System.Globalization.CultureInfo.InvariantCulture, value, args);
        }

        public static string RemoveSlashes(this string value) {
            return value.Replace("/", string.Empty).Replace(@"\", string.Empty);
        }

        public static string Capitalize(this string value) {
            if (string.IsNullOrWhiteSpace(value)) {
                return value;
            }

            // ToUpper and ToLower use the current culture, so 'hELLO' gives 'Hello'.
            return value.Substring(0, 1).ToUpper() + value.Substring(1).ToLower();
        }

        public static string OnlyFirstLetterInUpperCase(this string value) {
            if (string.IsNullOrWhiteSpace(value)) {
                return value;
            }

            return value.Substring(0, 1).ToUpper();
        }

        public static string Md5Hash(this string input) {
            if (input == null) {
                return null;
            }

            // The UTF-8 bytes are hashed, and each of the 16 hash bytes becomes two lowercase hex
            // digits, giving a 32-character string.
            byte[] inputBytes = Encoding.UTF8.GetBytes(input);
            byte[] hash = MD5.Create().ComputeHash(inputBytes);

            StringBuilder sb = new StringBuilder();

            foreach (byte b in hash) {
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Indicates whether this string instance equals the specified string, ignoring case
        /// </summary>
        /// <param name="text">This string instance</param>
        /// <param name="pattern">String to compare with this string instance</param>
        public static bool EqualsWithIgnoreCase(this string text, string pattern) {
            // Unlike the ordinal comparisons above, this uses invariant-culture rules; a null text
            // gives false even when pattern is null.
            return text != null && text.Equals(pattern, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
