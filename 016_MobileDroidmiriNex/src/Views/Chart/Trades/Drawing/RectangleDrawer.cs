/*
 * Draws a row of items inside one filled, optionally outlined rectangle on the chart. The
 * rectangle is sized from the items before anything is drawn. Its left edge is fixed at a big
 * margin, its height is the tallest item's minimum height centered on the given y, and its width
 * is the sum of the item widths. Each item then draws at a running x. The result holds the x after
 * the last item and the rectangle's bounds.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using System.Drawing;
using System.Linq;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
    public readonly struct RectangleDrawResult
    {
        public RectangleDrawResult(float totalWidth, RectangleF bounds)
        {
            TotalWidth = totalWidth;
            Bounds = bounds;
        }

        public float TotalWidth { get; }
        public RectangleF Bounds { get; }
    }

    public class RectangleDrawer
    {
        private readonly float _bigMargin;
        private readonly float _cornerRadius;

        public RectangleDrawer(Resources resources)
        {
            _bigMargin = resources.GetDimension(Resource.Dimension.big_margin);
            _cornerRadius = resources.GetDimension(Resource.Dimension.rounded_rectangle_radius);
        }

        public RectangleDrawResult Draw(IDrawableItem[] items, Canvas canvas, float yPixel, Paint rectangleStrokePaint, Paint rectangleFillPaint)
        {
            // Items need their final sizes (after ApplyResources) before this call, because the
            // rectangle is fixed before any item draws.
            var roundingRectangle = GetRoundingRectangle(items, yPixel);

            // Drawing
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                // The float-coordinate DrawRoundRect overload exists only from API 21, so older
                // devices get square corners.
                canvas.DrawRoundRect(roundingRectangle.Left, roundingRectangle.Top, roundingRectangle.Right, roundingRectangle.Bottom, _cornerRadius, _cornerRadius, rectangleFillPaint);
            }
            else
            {
                canvas.DrawRect(roundingRectangle.Left, roundingRectangle.Top, roundingRectangle.Right, roundingRectangle.Bottom, rectangleFillPaint);
            }

            // The outline is drawn after the fill so it stays on top.
            if (rectangleStrokePaint != null)
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    canvas.DrawRoundRect(roundingRectangle.Left, roundingRectangle.Top, roundingRectangle.Right, roundingRectangle.Bottom, _cornerRadius, _cornerRadius, rectangleStrokePaint);
                }
                else
                {
                    canvas.DrawRect(roundingRectangle.Left, roundingRectangle.Top, roundingRectangle.Right, roundingRectangle.Bottom, rectangleStrokePaint);
                }
            }

            var drawingArgs = new DrawingArgs
            {
                Canvas = canvas, RoundingRectangle = roundingRectangle, X = roundingRectangle.Left
            };

            foreach (var item in items)
            {
                item.Draw(drawingArgs);

                // An item without a width adds nothing, so the next item starts at the same x.
                drawingArgs.X += item.Width ?? 0f;
            }

            // Result
            return new RectangleDrawResult(drawingArgs.X, new System.Drawing.RectangleF(roundingRectangle.Left, roundingRectangle.Top, roundingRectangle.Right - roundingRectangle.Left, roundingRectangle.Bottom - roundingRectangle.Top));
        }

        private RectF2 GetRoundingRectangle(IDrawableItem[] items, float yPixel)
        {
            // Max throws on an empty sequence, so items must hold at least one element.
            var maxDrawableHeight = items.Select(i => i.MinHeight ?? 0f).Max();

            var minX = _bigMargin;
            var minY = yPixel - maxDrawableHeight / 2;

            var maxY = minY + maxDrawableHeight;
            // Big margin 8, yPixel 100, heights 28, null and 20, and widths 10, 2 and 40 give left
            // 8, top 86, right 60 and bottom 114.
            var maxX = minX + items.Sum(i => i.Width ?? 0f);

            return new RectF2(minX, minY, maxX, maxY);
        }
    }
}
