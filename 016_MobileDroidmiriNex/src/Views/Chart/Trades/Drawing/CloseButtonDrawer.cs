/*
 * Draws a circular close button on an Android canvas and returns its hit area. CloseButtonDrawer
 * reads one radius from resources. Draw then fills a circle whose left edge sits at the given x,
 * optionally outlines it, strokes a cross inside it, and returns the square that encloses the
 * circle. RectF2 and its extensions are a small immutable rectangle with width, height and
 * vertical-center helpers.
 */
using Android.Content.Res;
using Android.Graphics;
using System;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
    /// <summary>
    /// Readonly, so the `in` extension methods below read it by reference without a defensive copy.
    /// </summary>
    public readonly struct RectF2
    {
        public RectF2(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Left { get; }
        public float Top { get; }
        public float Right { get; }
        public float Bottom { get; }
    }

    public static class RectF2Extensions
    {
        public static float Height(this in RectF2 self)
        {
            return self.Bottom - self.Top;
        }

        public static float Width(this in RectF2 self)
        {
            return self.Right - self.Left;
        }

        public static float CenterY(this in RectF2 self)
        {
            return (self.Top + self.Bottom) * 0.5f;
        }
    }

    public class CloseButtonDrawer
    {
        private readonly float _radius;

        public CloseButtonDrawer(Resources resources)
        {
            // With no resources the radius is 0, so the circle and cross shrink to a point and the
            // returned bounds are empty.
            _radius = resources?.GetDimension(Resource.Dimension.close_button_radius) ?? 0f;
        }

        public CloseButtonDrawResult Draw(
            Canvas canvas, float leftX, float centerY, Paint circleFillPaint, Paint circleOuterStrokePaint, Paint crossStrokePaint)
        {
            // cx = center x
            var cx = leftX + _radius;

            // The circle goes first and the cross second, so the cross strokes stay visible over
            // the fill.
            DrawCircle(canvas, cx, centerY, circleFillPaint, circleOuterStrokePaint);
            DrawCross(canvas, cx, centerY, crossStrokePaint);

            // Real button bounds are diameter (not radius)
            var d = _radius * 2f;

            // Bounds start at leftX and at centerY minus the radius: radius 12 at (100, 50) gives
            // x 100, y 38, and width and height 24.
            return new CloseButtonDrawResult(new System.Drawing.RectangleF(leftX, centerY - _radius, d, d));
        }

        private void DrawCircle(Canvas canvas, float centerX, float centerY, Paint fillPaint, Paint strokePaint)
        {
            canvas.DrawCircle(centerX, centerY, _radius, fillPaint);
            if (strokePaint != null)
                canvas.DrawCircle(centerX, centerY, _radius, strokePaint);
        }

        private void DrawCross(Canvas canvas, float centerX, float centerY, Paint strokePaint)
        {
            const double K = 0.7; // 70% of button size

            // This equals K·r/√2, which puts each endpoint K·r from the center: with radius 10,
            // diag ≈ 4.95 and the endpoints lie 7 from the center.
            var diag = (float)Math.Sqrt((K * K) * _radius * _radius / 2);

            var x1 = centerX - diag;
            var y1 = centerY - diag;
            var x2 = centerX + diag;
            var y2 = centerY + diag;

            canvas.DrawLine(x1, y1, x2, y2, strokePaint);
            // Swapping the y ends draws the other diagonal.
            canvas.DrawLine(x1, y2, x2, y1, strokePaint);
        }
    }

    public readonly struct CloseButtonDrawResult
    {
        public readonly System.Drawing.RectangleF Bounds;

        public CloseButtonDrawResult(System.Drawing.RectangleF bounds)
        {
            Bounds = bounds;
        }
    }
}
