/*
 * Normalises double values: nullable ones become null when zero or not finite, while a plain
 * double that is NaN or infinite throws ArgumentException.
 */
using System;

namespace dorlaTor.API.Internals
{
    internal static class ProtectionExtensions
    {
        public static double? ReplaceZeroToNull(this double? value)
        {
            // A null input passes through unchanged, because null == 0 is false.
            return value == 0 ? null : value;
        }

        public static double? ToNullIfNaNOrInfinity(this double? value)
        {
            return value == null || double.IsNaN(value.Value) || double.IsInfinity(value.Value) ? null : value;
        }

        public static void RaiseErrorIfNaNOrInfinity(this double value, string paramName)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                throw new ArgumentException($"{value} is not valid value.", paramName);
        }
    }
}
