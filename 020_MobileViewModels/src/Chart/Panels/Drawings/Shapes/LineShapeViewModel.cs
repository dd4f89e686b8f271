/*
 * Drives one line drawn on a chart panel in pixel space. It holds the segment, the selection, the
 * style parameters and the flags for extending the line into a ray and for showing its angle. From
 * these it derives visibility, the angle label and, for a ray, the point where it leaves the
 * screen. Changes arrive from the segment's Updated event, the boundary provider's SizeChanged
 * event and the callbacks of the ExtendToInfinity and ShowAngle fields. Each of these recomputes
 * what depends on it; the event handlers refresh through RefreshInMainThread with a token that
 * Dispose cancels.
 */
namespace Mobile.ViewModels.Chart.Panels.Drawings.Shapes
{
  using System;
  using System.Linq;
  using System.Threading;
  using Core.Framework.Extension.Exceptions;
  using Core.Framework.Extension.Extensions;
  using Core.Framework.Extension.Threading.Asserts;
  using Domain.Chart;
  using Domain.Drawings.Geometry;
  using Domain.Geometry;
  using Common.ViewModels.Extensions;
  using Common.ViewModels.NotifyPropertyChanged;
  using Common.ViewModels.Threading;
  using Mobile.ViewModels.Extensions;
  using Extensions;
  using Geometry;
  using Mobile.ViewModels.Threading;

  public class LineShapeViewModel : NotificationObject, ILineShapeViewModel
  {
    /// <summary>
    /// Cancelled in Dispose. Its token is captured once in the constructor and passed to every
    /// main-thread refresh, so pending refreshes can be abandoned after disposal.
    /// </summary>
    private readonly CancellationTokenSource _viewModelDisposeCancellationTokenSource = new CancellationTokenSource();
    private readonly IMobileThreadSafeField<bool> _extendToInfinityField;
    private readonly IMobileThreadSafeField<bool> _isSelectedField;
    private readonly IMobileThreadSafeField<LineParameters> _lineParameters;
    private readonly IMobileThreadSafeField<Segment> _segmentField;
    private readonly IMobileThreadSafeField<bool> _showAngleField;
    private readonly CancellationToken _viewModelDisposeCancellationToken;
    private readonly IBoundaryProvider _boundaryProvider;
    private readonly IMobileThreadSafeField<PixelCoordinates?> _rayEndPixelCoordinatesField;
    private readonly ICalculatedField<string> _angleField;
    private readonly ICalculatedField<bool> _isVisibleField;

    public LineShapeViewModel(IBoundaryProvider boundaryProvider, LineParameters lineParameters)
    {
      _viewModelDisposeCancellationToken = _viewModelDisposeCancellationTokenSource.Token;

      _boundaryProvider = boundaryProvider;

      _lineParameters = MobileThreadSafeFields.CreateMutable(this, lineParameters);
      _isSelectedField = MobileThreadSafeFields.CreateMutable(this, false);
      // The segment starts with both ends at default coordinates, which the calculations below
      // treat as no line yet: no ray end, an empty angle and not visible.
      _segmentField = MobileThreadSafeFields.CreateMutable(this, new Segment(default(PixelCoordinates), default(PixelCoordinates)));
      _extendToInfinityField = MobileThreadSafeFields.CreateMutable(this, false, OnExtendToInfinityChanged);
      _showAngleField = MobileThreadSafeFields.CreateMutable(this, false, OnShowAngleChanged);
      _isVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), CalculateVisibility);
      // The angle label starts as an empty string, the same value CalculateAngle returns when no
      // angle is shown.
      _angleField = CalculatedFields.CreateCalculatedField(this, nameof(Angle), CalculateAngle, string.Empty);
      _rayEndPixelCoordinatesField = MobileThreadSafeFields.CreateMutable<PixelCoordinates?>(this);

      // Subscribes to the Segment instance the field holds at this point; both handlers are
      // removed in Dispose.
      Segment.Updated += OnSegmentUpdated;
      _boundaryProvider.SizeChanged += OnBoundaryProviderSizeChanged;
    }

    public LineParameters LineParameters
    {
      get => _lineParameters.Get();
      set => _lineParameters.Set(value);
    }

    public PixelCoordinates? RayEndPixelCoordinates => _rayEndPixelCoordinatesField.Get();

    public Segment Segment => _segmentField.Get();

    public string Angle => _angleField.Value;

    public bool IsSelected
    {
      get => _isSelectedField.Get();
      set => _isSelectedField.Set(value);
    }

    public bool IsVisible => _isVisibleField.Value;

    public bool ExtendToInfinity
    {
      get => _extendToInfinityField.Get();
      set => _extendToInfinityField.Set(value);
    }

    public bool ShowAngle
    {
      get => _showAngleField.Get();
      set => _showAngleField.Set(value);
    }

    public string Text { get; set; }

    public bool ShowText { get; set; }

    /// <summary>
    /// Runs on the UI thread, as asserted. A resize can move where the ray leaves the screen and
    /// change whether the line is visible, but it does not change the segment, so the angle is not
    /// refreshed.
    /// </summary>
    private void OnBoundaryProviderSizeChanged()
    {
      ThreadAssert.IsUI();

      _rayEndPixelCoordinatesField.Set(CalculateRayEndPixelCoordinates());

      _isVisibleField.RefreshInMainThread(_viewModelDisposeCancellationToken);
    }

    /// <summary>
    /// Recomputes the ray end directly, then queues visibility and angle refreshes on the main
    /// thread. Unlike the size handler, it makes no thread assertion.
    /// </summary>
    private void OnSegmentUpdated()
    {
      _rayEndPixelCoordinatesField.Set(CalculateRayEndPixelCoordinates());

      _isVisibleField.RefreshInMainThread(_viewModelDisposeCancellationToken);
      _angleField.RefreshInMainThread(_viewModelDisposeCancellationToken);
    }

    /// <summary>
    /// Returns null unless the line is a ray with a non-default segment. The sign of A drops either
    /// the bottom or the top edge, and the sign of B drops either the left or the right edge. The
    /// remaining edges are intersected with the infinite line, null crossings are discarded, and a
    /// null edge becomes a line between default coordinates. For example, with A and B both
    /// non-negative, candidates come from every edge except bottom and left. If no crossing is
    /// left, the result is null.
    /// </summary>
    private PixelCoordinates? CalculateRayEndPixelCoordinates()
    {
      if (!ExtendToInfinity)
      {
        return default;
      }

      if (!Segment.HasNotDefaultValues())
      {
        return default;
      }

      var rayLine = new Line(Segment.StartPoint, Segment.EndPoint);
      var isBottomSite = rayLine.A >= 0;
      var isRightSite = rayLine.B >= 0;
      var raySiteBoundaries = new[] { isBottomSite ? _boundaryProvider.Bottom : _boundaryProvider.Top, isRightSite ? _boundaryProvider.Left : _boundaryProvider.Right };
      var rayEndPointCandidates = _boundaryProvider.Boundaries
       .Except(raySiteBoundaries)
       .Select(boundary => LineMath.CalculateLinesCrossPoint(rayLine, new Line(boundary?.StartPoint ?? default, boundary?.EndPoint ?? default)))
       .Where(point => point.HasValue)
       .Select(point => point.Value)
       .ToArray();
      if (rayEndPointCandidates.IsEmpty())
      {
        return default;
      }

      // When several edges qualify, the crossing with the smallest |dX| + |dY| from the ray start
      // wins, since the ray leaves the screen at the first edge it meets.
      var nearestRayEndPoint = rayEndPointCandidates.MinBy(point => Math.Abs(point.X - Segment.StartPoint.X) + Math.Abs(point.Y - Segment.StartPoint.Y));
      return nearestRayEndPoint;
    }

    /// <summary>
    /// Returns an empty label while ShowAngle is off or the segment is default. Otherwise it
    /// returns the angle to the X axis, formatted with N0 to no decimals, so 45.6 becomes 46°.
    /// </summary>
    private string CalculateAngle()
    {
      if (!ShowAngle || !Segment.HasNotDefaultValues())
      {
        return string.Empty;
      }

      var angle = SegmentMath.CalculateAngelBetweenVectorAndXAxis(Segment);
      return "{0:N0}°".Format(angle);
    }

    /// <summary>
    /// Only the angle depends on ShowAngle, so only that field is refreshed, and synchronously
    /// rather than through the main-thread queue.
    /// </summary>
    private void OnShowAngleChanged()
    {
      _angleField.Refresh();
    }

    /// <summary>
    /// Switching ray mode on or off changes both the ray end point and which visibility rule
    /// applies, so both are recomputed here.
    /// </summary>
    private void OnExtendToInfinityChanged()
    {
      _rayEndPixelCoordinatesField.Set(CalculateRayEndPixelCoordinates());

      _isVisibleField.Refresh();
    }

    /// <summary>
    /// A default segment is hidden. A zero-length segment is visible only inside the screen, and a
    /// ray is visible when it meets any boundary ahead of its start. A plain segment is visible
    /// unless both of its ends lie beyond the same edge.
    /// </summary>
    private bool CalculateVisibility()
    {
      if (!Segment.HasNotDefaultValues())
      {
        return false;
      }

      var segment = Segment;
      if (SegmentMath.IsDot(segment))
      {
        return _boundaryProvider.SegmentInsideScreen(segment);
      }

      if (ExtendToInfinity)
      {
        return _boundaryProvider.Boundaries.Any(HasRayIntersectionWithBoundary);
      }

      return !IsTrendLineOutsideOfVisibleArea(Segment);
    }

    /// <summary>
    /// A boundary counts only when the infinite line's crossing lies on the boundary segment. The
    /// crossing must also lie in the direction from the segment start toward its end, so a crossing
    /// behind the start point is rejected.
    /// </summary>
    private bool HasRayIntersectionWithBoundary(Segment boundary)
    {
      if (!Segment.HasNotDefaultValues())
      {
        return false;
      }

      var crossPoint = LineMath.CalculateLinesCrossPoint(new Line(Segment.StartPoint, Segment.EndPoint), new Line(boundary));
      if (!crossPoint.HasValue)
      {
        return false;
      }

      var auxiliarySegment = new Segment(Segment.StartPoint, crossPoint.Value);
      var isBoundarySegmentWithTheSameDirection = SegmentMath.AreSameDirection(Segment, auxiliarySegment);
      var containsCrossPoint = SegmentMath.DoesPointBelongToVector(boundary, crossPoint.Value);
      return isBoundarySegmentWithTheSameDirection && containsCrossPoint;
    }

    /// <summary>
    /// Both ends must lie past the same edge for the segment to be outside, and the comparisons are
    /// strict, so an end exactly at zero, the width or the height counts as inside. For example,
    /// ends at (-5, 10) and (-1, 40) are left of the area. Ends at (-5, 10) and (10, -5) match no
    /// single edge and give false.
    /// </summary>
    private bool IsTrendLineOutsideOfVisibleArea(ISegment<PixelCoordinates> segment)
    {
      if (!Segment.HasNotDefaultValues())
      {
        return false;
      }

      var x1 = segment.StartPoint.X;
      var y1 = segment.StartPoint.Y;
      var x2 = segment.EndPoint.X;
      var y2 = segment.EndPoint.Y;
      var pointsAtTheLeftOfChartArea = x1 < 0 && x2 < 0;
      var pointsAtTheTopOfChartArea = y1 < 0 && y2 < 0;
      var pointsAtTheBottomOfChartArea = y1 > _boundaryProvider.HeightInPixels && y2 > _boundaryProvider.HeightInPixels;
      var pointsAtTheRightOfChartArea = x1 > _boundaryProvider.WidthInPixels && x2 > _boundaryProvider.WidthInPixels;

      return pointsAtTheLeftOfChartArea || pointsAtTheTopOfChartArea || pointsAtTheBottomOfChartArea || pointsAtTheRightOfChartArea;
    }

    /// <summary>
    /// Both handlers are removed before the token is cancelled and the fields disposed, so neither
    /// event calls into fields that are already released.
    /// </summary>
    public void Dispose()
    {
      Segment.Updated -= OnSegmentUpdated;
      _boundaryProvider.SizeChanged -= OnBoundaryProviderSizeChanged;

      _viewModelDisposeCancellationTokenSource.CancelAndDispose();
      _segmentField.Dispose();
      _showAngleField.Dispose();
      _extendToInfinityField.Dispose();
      _rayEndPixelCoordinatesField.Dispose();
      _isSelectedField.Dispose();
      _lineParameters.Dispose();
    }
  }
}
