/*
 * Implements IPixelCanvas over an Android Canvas. Each drawing call turns its PaintKey into a
 * Paint from PaintCache and forwards to the matching native draw method. Width and height are read
 * once at construction, so a canvas resized later is not reflected. Text bounds come from a
 * PaintKey extension that uses a cache dictionary owned and passed in by the caller.
 */
using Core.Framework.Extension.Extensions;
using System.Collections.Generic;
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Geometry;
using Mobile.Views.Canvas;
using Android.Graphics;
using Build = Android.OS.Build;
using Color = Core.Framework.Extension.System.Color;
using PointF = Core.Framework.Extension.Chart.PointF;
using Path = Android.Graphics.Path;
namespace Mobile.Droid.miriNex.CanvasImplementation {
  /// <inheritdoc />
  public class AndroidPixelCanvas : IPixelCanvas {
    private readonly Canvas _androidCanvas;
    private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache;

    public AndroidPixelCanvas(Canvas androidCanvas,
                              Dictionary<StringPaintKeyKey, Rect> maxTextBoundsCache) {
      _androidCanvas = androidCanvas;
      _maxTextBoundsCache = maxTextBoundsCache;
      Height = _androidCanvas.Height;
      Width = _androidCanvas.Width;
    }

    /// <inheritdoc />
    public void DrawLine(float x0, float y0, float x1, float y1, in PaintKey paintKey) {
      var paint = PaintCache.Instance.GetImmutablePaint(in paintKey);
      _androidCanvas.DrawLine(x0, y0, x1, y1, paint);
    }

    /// <inheritdoc />
    public void DrawPath(PointF[] points, in PaintKey paintKey) {
      // An empty array draws nothing and also skips the paint lookup.
      if (points.Length == 0)
        return;

      var path = new Path();
      // The first point starts the path and each later point adds a straight segment; the path is
      // left open.
      for (var i = 0; i < points.Length; ++i) {
        if (i == 0)
          path.MoveTo(points[i].X, points[i].Y);
        else
          path.LineTo(points[i].X, points[i].Y);
      }

      var paint = PaintCache.Instance.GetImmutablePaint(in paintKey);
      _androidCanvas.DrawPath(path, paint);
    }

    /// <inheritdoc />
    public void DrawCircle(float x, float y, float radius, in PaintKey paintKey) {
      var paint = PaintCache.Instance.GetImmutablePaint(in paintKey);
      _androidCanvas.DrawCircle(x, y, radius, paint);
    }

    /// <inheritdoc />
    public float Height { get; }

    /// <inheritdoc />
    public float Width { get; }

    /// <inheritdoc />
    public void DrawText(string text, float x, float y, in PaintKey paintKey) {
      var paint = PaintCache.Instance.GetImmutablePaint(in paintKey);
      _androidCanvas.DrawText(text, x, y, paint);
    }

    /// <inheritdoc />
    public Bounds GetMaxTextBounds(string text, in PaintKey paintKey) {
      var textBounds = paintKey.GetMaxTextBounds(text, _maxTextBoundsCache);

      // Converts the native Rect to Bounds by position and size. For example, Left 2, Top -10,
      // Right 30, Bottom 3 gives a 28 by 13 box at (2, -10).
      return Bounds.CreateByCoordinateAndSize(textBounds.Left, textBounds.Top, textBounds.Width(), textBounds.Height());
    }

    /// <inheritdoc />
    public void DrawRoundRect(ref Bounds bounds, float cornerRadius, in PaintKey paintKey) {
      var left = bounds.Left.ToFloat();
      var top = bounds.Top.ToFloat();
      var right = bounds.Right.ToFloat();
      var bottom = bounds.Bottom.ToFloat();

      var paint = PaintCache.Instance.GetImmutablePaint(in paintKey);

      // The DrawRoundRect overload taking four floats and two radii exists only from API 21
      // (Lollipop), so older devices get a plain rectangle with square corners.
      if ((int)Build.VERSION.SdkInt >= (int)Android.OS.BuildVersionCodes.Lollipop) {
        _androidCanvas.DrawRoundRect(left, top, right, bottom, cornerRadius, cornerRadius, paint);
        return;
      }
      _androidCanvas.DrawRect(left, top, right, bottom, paint);
    }

    /// <inheritdoc />
    public void DrawGradient(PointF[] points, Color gradientStartColor, Color gradientStopColor) {
      // Both colors are converted to Android colors, and the gradient itself is drawn by a Canvas
      // extension method.
      _androidCanvas.DrawGradient(points, gradientStartColor.ToAndroidColor(), gradientStopColor.ToAndroidColor());
    }
  }
}
