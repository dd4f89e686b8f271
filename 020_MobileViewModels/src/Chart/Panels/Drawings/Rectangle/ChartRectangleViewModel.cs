/*
 * Wraps a domain rectangle drawing for the chart view. It exposes the rectangle's two corner
 * points, its fill flag and its opacity as bindable values, plus nine resize markers. Corner
 * points go through thread-safe fields whose callbacks write Price and DateTime straight into the
 * domain rectangle's existing point objects. The fill flag and opacity are calculated fields that
 * are refreshed whenever the domain rectangle raises Updated. The view pushes marker pixel
 * positions in through UpdateMarkers and edits the shape through UpdateDomainRectangle, and
 * Dispose must run on the main thread.
 */
namespace Mobile.ViewModels.Chart.Panels.Drawings.Rectangle
{
  using System.Collections.Generic;
  using Core.Framework.Extension.Threading.Asserts;
  using Domain.Drawings;
  using Domain.Drawings.Rectangle;
  using Context;
  using Common.ViewModels.Threading;
  using Mobile.ViewModels.Threading;

  public class ChartRectangleViewModel : ChartDrawingViewModel, IChartRectangleViewModel
  {
    private readonly IMobileThreadSafeField<IPoint> _bottomRightPoint;
    private readonly ICalculatedField<bool> _fillAreaWithColor;
    private readonly IRectangleMarkerViewModel _markerViewModelBottomCenter;
    private readonly IRectangleMarkerViewModel _markerViewModelBottomLeft;
    private readonly IRectangleMarkerViewModel _markerViewModelBottomRight;
    private readonly IRectangleMarkerViewModel _markerViewModelMiddleCenter;
    private readonly IRectangleMarkerViewModel _markerViewModelMiddleLeft;
    private readonly IRectangleMarkerViewModel _markerViewModelMiddleRight;
    private readonly IRectangleMarkerViewModel _markerViewModelTopCenter;
    private readonly IRectangleMarkerViewModel _markerViewModelTopLeft;
    private readonly IRectangleMarkerViewModel _markerViewModelTopRight;
    private readonly ICalculatedField<int> _opacityPercent;
    private readonly IRectangle _rectangle;
    private readonly IMobileThreadSafeField<IPoint> _topLeftPoint;

    public ChartRectangleViewModel(
      IRectangle rectangle,
      IChartContext chartContext,
      ISelectedDrawingMainThreadService selectedDrawingMainThreadService,
      IOldLineParametersFactory lineParametersFactory)
      : base(rectangle, chartContext, selectedDrawingMainThreadService, lineParametersFactory)
    {
      _rectangle = rectangle;
      // Subscribed here and removed in Dispose; without the removal the domain rectangle's event
      // would keep a reference to this view model and keep refreshing its fields.
      _rectangle.Updated += RectangleOnUpdated;

      // One marker for each cell of a 3x3 grid: four corners, four edge midpoints and the centre.
      // Each is tagged with its position so the view can tell them apart.
      _markerViewModelTopLeft = new RectangleMarkerViewModel { RectangleMarkerPosition = RectangleMarkerPosition.TopLeft };
      _markerViewModelTopCenter = new RectangleMarkerViewModel { RectangleMarkerPosition = RectangleMarkerPosition.TopCenter };
      _markerViewModelTopRight = new RectangleMarkerViewModel { RectangleMarkerPosition = RectangleMarkerPosition.TopRight };
      _markerViewModelMiddleLeft = new RectangleMarkerViewModel { RectangleMarkerPosition = RectangleMarkerPosition.MiddleLeft };
      _markerViewModelMiddleCenter = new RectangleMarkerViewModel { RectangleMarkerPosition = RectangleMarkerPosition.MiddleCenter };
      _markerViewModelMiddleRight = new RectangleMarkerViewModel { RectangleMarkerPosition = RectangleMarkerPosition.MiddleRight };
      _markerViewModelBottomLeft = new RectangleMarkerViewModel { RectangleMarkerPosition = RectangleMarkerPosition.BottomLeft };
      _markerViewModelBottomCenter = new RectangleMarkerViewModel { RectangleMarkerPosition = RectangleMarkerPosition.BottomCenter };
      _markerViewModelBottomRight = new RectangleMarkerViewModel { RectangleMarkerPosition = RectangleMarkerPosition.BottomRight };

      // Markers lists them row by row, top to bottom and left to right. This order does not matter
      // to UpdateMarkers, which addresses each marker through its own field.
      Markers = new[]
      {
        _markerViewModelTopLeft,
        _markerViewModelTopCenter,
        _markerViewModelTopRight,
        _markerViewModelMiddleLeft,
        _markerViewModelMiddleCenter,
        _markerViewModelMiddleRight,
        _markerViewModelBottomLeft,
        _markerViewModelBottomCenter,
        _markerViewModelBottomRight
      };

      // The callback copies the new Price and DateTime onto rectangle.TopLeftPoint itself instead
      // of replacing that object, so any other holder of the domain point sees the change.
      _topLeftPoint = MobileThreadSafeFields.CreateMutable(this, rectangle.TopLeftPoint, value =>
      {
        rectangle.TopLeftPoint.Price = value.Price;
        rectangle.TopLeftPoint.DateTime = value.DateTime;
      });

      _bottomRightPoint = MobileThreadSafeFields.CreateMutable(this, rectangle.BottomRightPoint, value =>
      {
        rectangle.BottomRightPoint.Price = value.Price;
        rectangle.BottomRightPoint.DateTime = value.DateTime;
      });

      // Both calculated fields read from the domain rectangle and are refreshed here only from
      // RectangleOnUpdated, so their values follow the domain object's Updated event.
      _fillAreaWithColor = CalculatedFields.CreateCalculatedField(this, nameof(FillAreaWithColor), () => _rectangle.FillAreaWithColor);
      _opacityPercent = CalculatedFields.CreateCalculatedField(this, nameof(OpacityPercent), () => _rectangle.OpacityPercent);
    }

    public bool FillAreaWithColor => _fillAreaWithColor.Value;

    public int OpacityPercent => _opacityPercent.Value;

    public IPoint TopLeftPoint => _topLeftPoint.Get();

    public IPoint BottomRightPoint => _bottomRightPoint.Get();

    public IEnumerable<IRectangleMarkerViewModel> Markers { get; }

    /// <summary>
    /// Stores top-left first, then bottom-right. The corners are written through two separate
    /// fields, so no single step replaces both corners together.
    /// </summary>
    public void UpdateDomainRectangle(IPoint topLeftPoint, IPoint bottomRightPoint)
    {
      _topLeftPoint.Set(topLeftPoint);
      _bottomRightPoint.Set(bottomRightPoint);
    }

    /// <summary>
    /// Returns true when either corner is missing or lacks a Price or DateTime. The
    /// null-conditional makes a null point read as a null Price, and the short-circuit then keeps
    /// the DateTime check from dereferencing it. For example, a null top-left point returns true
    /// without touching DateTime.
    /// </summary>
    public bool IsRectangleNotReady()
    {
      var topLeftPoint = _topLeftPoint.Get();
      var bottomRightPoint = _bottomRightPoint.Get();

      return topLeftPoint?.Price == null
             || topLeftPoint.DateTime == null
             || bottomRightPoint?.Price == null
             || bottomRightPoint.DateTime == null;
    }

    /// <summary>
    /// Pushes the nine computed positions into the matching markers by name, so each entry of the
    /// coordinates object must belong to the marker with the same position.
    /// </summary>
    public void UpdateMarkers(RectangleMarkersCoordinates rectangleMarkersCoordinates)
    {
      _markerViewModelTopLeft.UpdateFrom(rectangleMarkersCoordinates.TopLeft);
      _markerViewModelTopCenter.UpdateFrom(rectangleMarkersCoordinates.TopCenter);
      _markerViewModelTopRight.UpdateFrom(rectangleMarkersCoordinates.TopRight);
      _markerViewModelMiddleLeft.UpdateFrom(rectangleMarkersCoordinates.MiddleLeft);
      _markerViewModelMiddleCenter.UpdateFrom(rectangleMarkersCoordinates.MiddleCenter);
      _markerViewModelMiddleRight.UpdateFrom(rectangleMarkersCoordinates.MiddleRight);
      _markerViewModelBottomLeft.UpdateFrom(rectangleMarkersCoordinates.BottomLeft);
      _markerViewModelBottomCenter.UpdateFrom(rectangleMarkersCoordinates.BottomCenter);
      _markerViewModelBottomRight.UpdateFrom(rectangleMarkersCoordinates.BottomRight);
    }

    /// <summary>
    /// Only the fill flag and opacity are refreshed here; this handler does not touch the corner
    /// point fields.
    /// </summary>
    private void RectangleOnUpdated()
    {
      _fillAreaWithColor.Refresh();
      _opacityPercent.Refresh();
    }

    /// <summary>
    /// Asserts the main thread, then unhooks Updated so the domain rectangle no longer calls into
    /// this object. It then disposes both point fields, and the base drawing last.
    /// </summary>
    public override void Dispose()
    {
      ThreadAssert.IsMain();
      _rectangle.Updated -= RectangleOnUpdated;
      _topLeftPoint.Dispose();
      _bottomRightPoint.Dispose();
      base.Dispose();
    }
  }
}
