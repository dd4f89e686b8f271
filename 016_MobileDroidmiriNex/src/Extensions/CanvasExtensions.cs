using System;
using System.Collections.Generic;
using Android.Graphics;
using Mobile.Domain.Geometry;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.ViewModels.Extensions;
using PointF = Core.Framework.Extension.Chart.PointF;
using Path = Android.Graphics.Path;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>
    /// Chart and spark-line drawing on an Android canvas, in pixels.
    /// </summary>
    public static class CanvasExtensions
    {
        private const int AuraWidthInDp = 21;
        private const byte AuraAlpha = 77;
        private const byte PreviewAuraAlpha = 38;
        private const int AnchorInnerRadiusInDp = 6;
        private const int AnchorOuterRadiusInDp = 12;
        private const int TextSizeInDp = 12;
        private const int TextMarginInDp = 4;

        /// <summary>
        /// Fills the area between the polyline and the bottom of the canvas with a vertical
        /// gradient: start colour at the top of the line, stop colour at the bottom.
        /// </summary>
        public static void DrawGradient(this Canvas canvas, IReadOnlyList<PointF> points, Color gradientStartColor, Color gradientStopColor)
        {
            if (points == null || points.Count < 2)
                return;

            var path = CreatePolyline(points);
            var top = float.MaxValue;
            foreach (var point in points)
                top = Math.Min(top, point.Y);

            float bottom = canvas.Height;
            path.LineTo(points[points.Count - 1].X, bottom);
            path.LineTo(points[0].X, bottom);
            path.Close();

            using var paint = new Paint { AntiAlias = true };
            paint.SetStyle(Paint.Style.Fill);
            paint.SetShader(new LinearGradient(0, top, 0, bottom, gradientStartColor, gradientStopColor, Shader.TileMode.Clamp));
            canvas.DrawPath(path, paint);
        }

        public static void DrawStroke(this Canvas canvas, IReadOnlyList<PointF> points, Color color)
        {
            if (points == null || points.Count < 2)
                return;

            canvas.DrawStroke(CreatePolyline(points), color);
        }

        public static void DrawStroke(this Canvas canvas, Path path, Color color)
        {
            canvas.DrawPath(path, PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(color));
        }

        /// <summary>
        /// The translucent halo of a selected drawing along the segment (a disc when both ends are
        /// one point); the preview halo is fainter.
        /// </summary>
        public static void DrawAura(this Canvas canvas, Color color, PixelCoordinates start, PixelCoordinates end, bool forPreview)
        {
            var auraColor = color;
            auraColor.A = forPreview ? PreviewAuraAlpha : AuraAlpha;
            var width = AuraWidthInDp.ToPixelsFloat();

            using var paint = new Paint { AntiAlias = true, Color = auraColor, StrokeWidth = width };
            paint.SetStyle(Paint.Style.Stroke);
            paint.StrokeCap = Paint.Cap.Round;

            if (start.Equals(end))
            {
                paint.SetStyle(Paint.Style.Fill);
                canvas.DrawCircle((float)start.X, (float)start.Y, width / 2, paint);
                return;
            }

            canvas.DrawLine((float)start.X, (float)start.Y, (float)end.X, (float)end.Y, paint);
        }

        public static void DrawAnchorPoint(this Canvas canvas, PixelCoordinates point)
        {
            canvas.DrawAnchorPoint((float)point.X, (float)point.Y);
        }

        /// <summary>
        /// The handle by which a drawing is dragged: a white disc in a dark ring.
        /// </summary>
        public static void DrawAnchorPoint(this Canvas canvas, float x, float y)
        {
            using var ring = new Paint { AntiAlias = true, Color = new Color(0x66, 0x66, 0x66, 0xFF) };
            ring.SetStyle(Paint.Style.Fill);
            canvas.DrawCircle(x, y, AnchorOuterRadiusInDp.ToPixelsFloat() / 2, ring);

            using var center = new Paint { AntiAlias = true, Color = Color.White };
            center.SetStyle(Paint.Style.Fill);
            canvas.DrawCircle(x, y, AnchorInnerRadiusInDp.ToPixelsFloat() / 2, center);
        }

        public static void DrawStrokeLineForDrawing(this Canvas canvas, PixelCoordinates start, PixelCoordinates end, LineParameters lineParameters)
        {
            canvas.DrawLine((float)start.X, (float)start.Y, (float)end.X, (float)end.Y,
                PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(lineParameters));
        }

        /// <summary>
        /// The drawing's text, just above the start of its line, in the line colour.
        /// </summary>
        public static void DrawTextForLevelLine(this Canvas canvas, PixelCoordinates start, LineParameters lineParameters, string text)
        {
            if (string.IsNullOrEmpty(text))
                return;

            using var paint = CreateTextPaint(lineParameters.Color);
            canvas.DrawText(text, (float)start.X + TextMarginInDp.ToPixelsFloat(), (float)start.Y - TextMarginInDp.ToPixelsFloat(), paint);
        }

        /// <summary>
        /// The angle of a trend line by its end: above the end when the line rises, below it when
        /// it falls.
        /// </summary>
        public static void DrawTextForVector(this Canvas canvas, string angle, PixelCoordinates end, bool isGoingUp, LineParameters lineParameters)
        {
            if (string.IsNullOrEmpty(angle))
                return;

            using var paint = CreateTextPaint(lineParameters.Color);
            var margin = TextMarginInDp.ToPixelsFloat();
            var y = isGoingUp ? (float)end.Y - margin : (float)end.Y + margin + paint.TextSize;
            canvas.DrawText(angle, (float)end.X + margin, y, paint);
        }

        private static Paint CreateTextPaint(Color color)
        {
            var paint = new Paint { AntiAlias = true, Color = color, TextSize = TextSizeInDp.ToPixelsFloat() };
            paint.SetStyle(Paint.Style.Fill);
            return paint;
        }

        private static Path CreatePolyline(IReadOnlyList<PointF> points)
        {
            var path = new Path();
            path.MoveTo(points[0].X, points[0].Y);
            for (var i = 1; i < points.Count; i++)
                path.LineTo(points[i].X, points[i].Y);
            return path;
        }
    }
}
