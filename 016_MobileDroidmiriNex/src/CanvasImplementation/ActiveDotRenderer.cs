/*
 * Draws an active dot as a ring at a pixel point: a translucent fill between two concentric
 * circles, plus a thin outline in the full color. The ring path is built once per renderer around
 * the origin and is moved to each point by translating the canvas. Paints come from PaintCache,
 * keyed by color and style.
 */
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Mobile.Domain.Geometry;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;
using Mobile.Views.Drawings;
using Mobile.Views.Drawings.ShapeRenderers;
using Android.Graphics;
using Color = Core.Framework.Extension.System.Color;
using Path = Android.Graphics.Path;
namespace Mobile.Droid.miriNex.CanvasImplementation {
  /// <inheritdoc />
  public class ActiveDotRenderer : IActiveDotRenderer {
    /// <summary>
    /// The radii are converted from ActiveDotConstants to pixels once, when the class is first
    /// used.
    /// </summary>
    private static readonly float _innerRadiusInPixels = ActiveDotConstants.ActiveDotInnerRadiusInDiu.ToPixels().ToFloat();
    private static readonly float _outerRadiusInPixels = ActiveDotConstants.ActiveDotOuterRadiusInDiu.ToPixels().ToFloat();
    private readonly Path _activeDotPath;

    public ActiveDotRenderer() {
      _activeDotPath = CreateActiveDotPath();
    }

    /// <inheritdoc />
    public void Render(ref DrawingsRendererArgs drawingArgs, PixelCoordinates point, Color color) {
      var androidCanvas = drawingArgs.NativeCanvas.CastTo<Canvas>();

      // Save and Restore bracket the translation, so later drawing on the shared canvas keeps its
      // original origin.
      androidCanvas.Save();
      androidCanvas.Translate(point.X.ToFloat(), point.Y.ToFloat());

      androidCanvas.DrawPath(_activeDotPath, CreateActiveDotFillPaint(color));
      androidCanvas.DrawPath(_activeDotPath, CreateActiveDotStrokePaint(color));

      androidCanvas.Restore();
    }

    private static Path CreateActiveDotPath() {
      var path = new Path();
      // With EvenOdd fill, the inner circle cuts a hole out of the outer one, so only the band
      // between the two radii is painted.
      path.SetFillType(Path.FillType.EvenOdd);

      path.AddCircle(0, 0, _innerRadiusInPixels, Path.Direction.Cw);
      path.AddCircle(0, 0, _outerRadiusInPixels, Path.Direction.Cw);
      return path;
    }

    private static Paint CreateActiveDotFillPaint(Color color) {
      var colorWithAlpha = color.WithAlpha(ActiveDotConstants.ActiveDotAlpha);

      var paintKey = new PaintKey(colorWithAlpha);
      return PaintCache.Instance.GetImmutablePaint(in paintKey);
    }

    private static Paint CreateActiveDotStrokePaint(Color color) {
      var paintKey = new PaintKey(color, 1.ToPixelsFloat(), FillType.Stroke);
      return PaintCache.Instance.GetImmutablePaint(in paintKey);
    }

  }
}
