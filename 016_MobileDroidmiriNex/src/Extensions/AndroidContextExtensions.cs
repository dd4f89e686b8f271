using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class AndroidContextExtensions
    {
        /// <summary>
        /// Reads the given attributes of a view's XML in the order of the given array, which need not
        /// be sorted: index i of the result is attribute attrs[i]. Disposing the result recycles it.
        /// </summary>
        public static DisposableTypedArray ObtainUnsortedStyledAttributes(this Context context, IAttributeSet attributeSet, int[] attrs)
        {
            return new DisposableTypedArray(context.ObtainStyledAttributes(attributeSet, attrs));
        }

        /// <summary>
        /// A TypedArray that is recycled on Dispose, so it can stand in a using block.
        /// </summary>
        public sealed class DisposableTypedArray : IDisposable
        {
            public DisposableTypedArray(TypedArray array)
            {
                Array = array;
            }

            public TypedArray Array { get; }

            public bool GetBoolean(int index, bool defaultValue) => Array.GetBoolean(index, defaultValue);

            public Color GetColor(int index, int defaultValue) => Array.GetColor(index, defaultValue);

            public float GetDimension(int index, float defaultValue) => Array.GetDimension(index, defaultValue);

            public int GetDimensionPixelOffset(int index, int defaultValue) => Array.GetDimensionPixelOffset(index, defaultValue);

            public int GetInt(int index, int defaultValue) => Array.GetInt(index, defaultValue);

            public int GetInteger(int index, int defaultValue) => Array.GetInteger(index, defaultValue);

            public int GetResourceId(int index, int defaultValue) => Array.GetResourceId(index, defaultValue);

            public string GetString(int index) => Array.GetString(index);

            public string GetText(int index) => Array.GetText(index);

            public float? GetNullableFloatDimension(int index) => Array.GetNullableFloatDimension(index);

            public void Dispose()
            {
                Array.Recycle();
                Array.Dispose();
            }
        }
    }
}
