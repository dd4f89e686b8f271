/*
 * Turns any object into text, writing null both for a null reference and when its ToString itself
 * returns null.
 */
using System;

namespace dorlaTor.API.Internals
{
    /// <summary>
    /// Type formatting extensions
    /// </summary>
    internal static class FormatExtensions
    {
        public const string NullText = "null";

        public static String NullableToString(this Object obj)
        {
            return obj?.ToString() ?? NullText;
        }
    }
}
