/*
 * Convenience helpers for the pixel canvas: a two-point path from raw floats, a circle at pixel
 * coordinates, and an overlap test that renderers use to skip drawings lying wholly off the
 * canvas.
 */
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Geometry;
using Mobile.Views.Canvas;
using Mobile.ViewModels.Geometry;

namespace Mobile.Views.Extensions
{
    public static class PixelCanvasExtensions
    {
        public static void DrawPath(this IPixelCanvas canvas, float x0, float y0, float x1, float y1, in PaintKey paintKey)
        {
            var path = new[]
            {
                new PointF(x0, y0),
                new PointF(x1, y1)
            };

            canvas.DrawPath(path, paintKey);
        }

        public static void DrawCircle(this IPixelCanvas canvas, PixelCoordinates point, float radius, in PaintKey paintKey)
        {
            canvas.DrawCircle(
                point.X.ToFloat(),
                point.Y.ToFloat(),
                radius,
                paintKey);
        }

        /// <summary>
        /// A boundary counts as visible unless it lies entirely left of, above, right of or below
        /// the canvas. Touching an edge still counts as visible: Right 0 is visible, but Right -1
        /// is not.
        /// </summary>
        public static bool IsVisibleOnCanvas(this IPixelCanvas canvas, Bounds shapeBoundary)
        {
            return !(shapeBoundary.Right < 0) &&
                   !(shapeBoundary.Bottom < 0) &&
                   !(shapeBoundary.Left > canvas.Width) &&
                   !(shapeBoundary.Top > canvas.Height);
        }
    }
}
