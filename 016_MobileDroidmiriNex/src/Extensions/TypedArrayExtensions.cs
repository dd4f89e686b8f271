/*
 * TypedArray readers that return null when a dimension attribute is missing, by reading with a
 * sentinel default and comparing against it.
 */
using Android.Content.Res;
using System;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class TypedArrayExtensions
    {
        public static int? GetDimensionPixelSize(this TypedArray array, int attributeIndex)
        {
            // -1 is used as the missing marker, so an attribute that really resolves to -1 px is
            // also reported as null.
            var value = array.GetDimensionPixelSize(attributeIndex, -1);
            return value != -1 ? (int?)value : null;
        }

        public static float? GetNullableFloatDimension(this TypedArray array, int attributeIndex)
        {
            // float.MinValue is the default for a missing attribute. Any value whose distance from
            // it exceeds double.Epsilon counts as present.
            var value = array.GetDimension(attributeIndex, float.MinValue);
            return Math.Abs(value - float.MinValue) > double.Epsilon ? (float?)value : null;
        }
    }
}
