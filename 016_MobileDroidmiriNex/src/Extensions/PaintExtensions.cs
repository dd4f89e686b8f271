/*
 * Applies the shared canvas line settings to an Android Paint: a dash pattern as a path effect,
 * and the stroke cap.
 */
using Android.Graphics;
using Mobile.Views.Canvas;
using System;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class PaintExtensions
    {
        public static void SetLineType(this Paint linePaint, LineType lineType)
        {
            // Only a non-null pattern sets a path effect. With no pattern the paint keeps whatever
            // path effect it already had.
            if (lineType.Pattern is { } pattern)
            {
                // The pattern array is used as the on/off dash intervals, starting at phase 0.
                linePaint.SetPathEffect(new DashPathEffect(pattern, 0));
            }
        }

        public static void SetCap(this Paint linePaint, Mobile.Views.Canvas.Cap cap)
        {
            switch (cap)
            {
                // None leaves the paint's current stroke cap as it is. Only Round changes it, and
                // any other value throws.
                case Mobile.Views.Canvas.Cap.None:
                    break;

                case Mobile.Views.Canvas.Cap.Round:
                    linePaint.StrokeCap = Paint.Cap.Round;
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(cap), cap, null);
            }
        }
    }
}
