/*
 * A pixel-level drawing surface that chart renderers draw lines, gradients, paths, circles, text
 * and rounded rectangles onto, each styled by a PaintKey passed by readonly reference.
 */
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Geometry;

namespace Mobile.Views.Canvas
{
    public interface IPixelCanvas
    {
        public float Height { get; }
        public float Width { get; }
        
        void DrawLine(float x0, float y0, float x1, float y1, in PaintKey paintKey);
        
        void DrawGradient(PointF[] points, Color gradientStartColor, Color gradientStopColor);
        
        void DrawPath(PointF[] points, in PaintKey paintKey);
        
        void DrawCircle(float x, float y, float radius, in PaintKey paintKey);

        void DrawText(string text, float x, float y, in PaintKey paintKey);
        
        /// <summary>
        /// Renderers use the Width and Height of the returned bounds to size label boxes, so
        /// measure with the same paint used to draw the text.
        /// </summary>
        Bounds GetMaxTextBounds(string text, in PaintKey paintKey);

        void DrawRoundRect(ref Bounds rectangleBounds, float cornerRadius, in PaintKey paintKey);
    }
}
