/*
 * Draws the tutorial overlay: a translucent black layer over the whole canvas with holes cut out
 * at each highlighted item, then an outline around each hole. The holes come from a single
 * even-odd path made of the full-canvas rectangle plus one rectangle per item. Item coordinates
 * are used as canvas coordinates, unchanged.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Path = Android.Graphics.Path;
using AndroidX.Core.Content;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Tutorial.Models;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
    public static class TutorialCanvasExtensions
    {
        /// <summary>
        /// Turned into pixels with DpToPx when the stroke paint is built.
        /// </summary>
        private const int FrameStrokeWidthInDp = 2;
        /// <summary>
        /// Alpha 160 of 255, about 63% opaque black.
        /// </summary>
        private static readonly Color _dimColor = Color.Argb(160, 0, 0, 0);

        /// <summary>
        /// Dims the whole canvas except the frames, then outlines each frame with its drawable, or
        /// with a white stroke when it has none. With no frames nothing is drawn.
        /// </summary>
        public static void DrawFrameAroundHighlightedItems(this Canvas canvas, IList<ScreenHighlightedItem> items, Context context)
        {
            if (items == null || items.Count == 0)
                return;

            var dimmedArea = new Path();
            // Even-odd fill: a pixel inside the canvas rectangle and one item rectangle is covered
            // twice and left clear; where two item rectangles overlap it is covered three times
            // and dimmed again.
            dimmedArea.SetFillType(Path.FillType.EvenOdd);
            dimmedArea.AddRect(0, 0, canvas.Width, canvas.Height, Path.Direction.Cw);
            foreach (var item in items)
                dimmedArea.AddRect(item.X, item.Y, item.X + item.Width, item.Y + item.Height, Path.Direction.Cw);

            using (var dimPaint = new Paint { Color = _dimColor, AntiAlias = true })
            {
                dimPaint.SetStyle(Paint.Style.Fill);
                canvas.DrawPath(dimmedArea, dimPaint);
            }

            using (var framePaint = new Paint { Color = Color.White, AntiAlias = true, StrokeWidth = FrameStrokeWidthInDp.DpToPx() })
            {
                framePaint.SetStyle(Paint.Style.Stroke);
                foreach (var item in items)
                {
                    // An id of 0 skips the drawable lookup and uses the white stroke; the null
                    // check also sends a lookup that yields no drawable to the stroke.
                    var frame = item.FrameImageId != 0 ? ContextCompat.GetDrawable(context, item.FrameImageId) : null;
                    if (frame != null)
                    {
                        // The drawable is stretched to the same rectangle as the hole.
                        frame.SetBounds(item.X, item.Y, item.X + item.Width, item.Y + item.Height);
                        frame.Draw(canvas);
                    }
                    else
                    {
                        canvas.DrawRect(item.X, item.Y, item.X + item.Width, item.Y + item.Height, framePaint);
                    }
                }
            }
        }
    }
}
