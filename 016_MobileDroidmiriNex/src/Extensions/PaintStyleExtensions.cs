/*
 * Maps the shared FillType onto Android's Paint.Style one to one.
 */
using Android.Graphics;
using Mobile.Views.Canvas;
using System;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class PaintStyleExtensions
    {
        public static Paint.Style ToAndroidPaintStyle(this FillType fillType)
        {
            switch (fillType)
            {
                case FillType.Fill:
                    return Paint.Style.Fill;

                case FillType.FillAndStroke:
                    return Paint.Style.FillAndStroke;

                case FillType.Stroke:
                    return Paint.Style.Stroke;

                // Any FillType value without a matching Android style throws
                // ArgumentOutOfRangeException rather than picking a default.
                default:
                    throw new ArgumentOutOfRangeException(nameof(fillType), fillType, null);
            }
        }
    }
}
