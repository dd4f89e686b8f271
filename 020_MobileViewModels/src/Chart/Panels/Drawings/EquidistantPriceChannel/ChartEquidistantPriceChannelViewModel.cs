/*
 * Draws a price channel as two lines: a base pixel segment between the start and end points, and a
 * copy of that segment shifted up by the channel width converted from price to pixels. Points,
 * segment and pixel width arrive through UpdatePoints, UpdateDistance or a UI-thread recompute
 * after a price or time axis change. Shapes are redrawn only once both a segment and a pixel width
 * are known. The distance, extend-to-infinity and show-angle fields write changes back to the
 * domain channel through their callbacks, and the domain's Updated event pushes style back into
 * the line shapes.
 */
namespace Mobile.ViewModels.Chart.Panels.Drawings.EquidistantPriceChannel;

using System.Collections.Generic;
using System.Threading;
using Core.Container;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.Geometry;
using Mobile.Domain.Extensions;
using Mobile.Domain.Geometry;
using Extensions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Drawings.Shapes;
using Mobile.ViewModels.Threading;

public class ChartEquidistantPriceChannelViewModel : ChartDrawingViewModel, IChartEquidistantPriceChannelViewModel, IPriceTransformationChangedListener, IDateTimeTransformationChangedListener
{
    private readonly IBoundaryProvider _boundaryProvider;
    /// <summary>
    /// Token of _cancellationTokenSource, given to the subscription and initial-update dispatches
    /// so that Dispose can drop any that are still queued.
    /// </summary>
    private readonly CancellationToken _cancellationToken;
    private readonly CancellationTokenSource _cancellationTokenSource;
    /// <summary>
    /// Null until DistanceInPrice is first converted to pixels; while it is null, UpdatePoints
    /// stores the points and segment but draws nothing.
    /// </summary>
    private readonly IMobileThreadSafeField<double?> _distanceInPixelsField;
    /// <summary>
    /// Channel width in price units, seeded from the domain Distance; each set is written back to
    /// the domain through OnDistanceInPriceChanged.
    /// </summary>
    private readonly IMobileThreadSafeField<double> _distanceInPriceField;

    private readonly IEquidistantPriceChannel _equidistantPriceChannel;
    private readonly IMobileThreadSafeField<bool> _extendToInfinityField;
    private readonly IPanelContext _panelContext;
    /// <summary>
    /// Base segment in pixels; null until UpdatePoints first runs, and UpdateDistance draws nothing
    /// while it is null.
    /// </summary>
    private readonly IMobileThreadSafeField<Segment?> _segmentField;
    private readonly IMobileThreadSafeField<bool> _showAngleField;
    private readonly IUIThreadDispatcher _uiThreadDispatcher;
    /// <summary>
    /// _endPoint and _startPoint hold the last points given to UpdatePoints, so a recompute after
    /// an axis change converts these and not the domain's points.
    /// </summary>
    private IPoint _endPoint;

    private IMarkerViewModel? _endPointMarkerViewModel;

    private IMarkerViewModel? _middlePointMarkerViewModel;

    private ILineShapeViewModel? _primaryLineShapeViewModel;

    private ILineShapeViewModel? _secondaryLineShapeViewModel;
    private IPoint _startPoint;

    private IMarkerViewModel? _startPointMarkerViewModel;

    public ChartEquidistantPriceChannelViewModel(
        ISizeProvider sizeProvider,
        IEquidistantPriceChannel equidistantPriceChannel,
        IPanelContext panelContext,
        IFactory<IPoint, IPointViewModel> pointViewModelFactory,
        IFactory<ISizeProvider, IBoundaryProvider> boundaryProviderFactory,
        IShapeViewModelFactory shapeViewModelFactory,
        ISelectedDrawingMainThreadService selectedDrawingMainThreadService,
        IUIThreadDispatcher uiThreadDispatcher,
        IOldLineParametersFactory lineParametersFactory)
        : base(
            equidistantPriceChannel,
            panelContext.ChartContext,
            selectedDrawingMainThreadService,
            lineParametersFactory)
    {
        _panelContext = panelContext;

        _equidistantPriceChannel = equidistantPriceChannel;

        _uiThreadDispatcher = uiThreadDispatcher;

        _boundaryProvider = boundaryProviderFactory.Create(sizeProvider);

        _cancellationTokenSource = new CancellationTokenSource();
        _cancellationToken = _cancellationTokenSource.Token;

        // The local points start from Clone of the domain points, while the point view models
        // below are built from the domain points themselves.
        _startPoint = _equidistantPriceChannel.StartPoint.Clone();
        _endPoint = _equidistantPriceChannel.EndPoint.Clone();

        StartPointViewModel = pointViewModelFactory.Create(_equidistantPriceChannel.StartPoint);
        EndPointViewModel = pointViewModelFactory.Create(_equidistantPriceChannel.EndPoint);

        _distanceInPriceField = MobileThreadSafeFields.CreateMutable(
            this,
            _equidistantPriceChannel.Distance,
            OnDistanceInPriceChanged);

        _distanceInPixelsField = MobileThreadSafeFields.CreateMutable<double?>(this);

        _segmentField = MobileThreadSafeFields.CreateMutable<Segment?>(this);

        _extendToInfinityField = MobileThreadSafeFields.CreateMutable(
            this,
            _equidistantPriceChannel.ExtendToInfinity,
            this.OnExtendToInfinityChanged);

        _showAngleField = MobileThreadSafeFields.CreateMutable(
            this,
            _equidistantPriceChannel.ShowAngle,
            this.OnShowAngleChanged);

        // Lines and markers are created before the first update is queued, because UpdateShapes
        // skips any shape that is still null.
        Lines = CreateLines(shapeViewModelFactory);
        Markers = CreateMarkers(shapeViewModelFactory);

        // The first pixel conversion needs the panel's transformations, so it is queued to the UI
        // thread at Middle priority and is cancelled if Dispose runs first.
        UpdateSegmentAndShapesInUiThread();
        this._equidistantPriceChannel.Updated += this.UpdateShapesStyle;
        this.SubscribesToPriceTransformationChangedInUIThread();
        this.SubscribesToDateTimeTransformationChangedInUIThread();
    }

    public IEnumerable<ILineShapeViewModel> Lines { get; }

    public IEnumerable<IMarkerViewModel> Markers { get; }

    public IPointViewModel StartPointViewModel { get; }

    public IPointViewModel EndPointViewModel { get; }

    public double DistanceInPrice
    {
        get => _distanceInPriceField.Get();

        private set => _distanceInPriceField.Set(value);
    }

    public double? DistanceInPixels
    {
        get => _distanceInPixelsField.Get();

        private set => _distanceInPixelsField.Set(value);
    }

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

    public Segment? Segment
    {
        get => _segmentField.Get();

        private set => _segmentField.Set(value);
    }

    /// <summary>
    /// Stores the points and segment, then, if a pixel width is known, builds the shifted segment
    /// by subtracting it from both Y values and redraws. Example: segment (100,200)-(300,150) with
    /// width 40 gives (100,160)-(300,110); the base segment goes to the primary line and the
    /// shifted one to the secondary line.
    /// </summary>
    public void UpdatePoints(IPoint startPoint, IPoint endPoint, Segment segment)
    {
        _startPoint = startPoint;
        _endPoint = endPoint;
        Segment = segment;

        if (this.DistanceInPixels == null) return;

        var distanceInPixels = this.DistanceInPixels.Value;

        var primarySegmentStartPoint = PixelCoordinates.Create(segment.StartPoint.X, segment.StartPoint.Y - distanceInPixels);
        var primarySegmentEndPoint = PixelCoordinates.Create(segment.EndPoint.X, segment.EndPoint.Y - distanceInPixels);
        var primarySegment = new Segment(primarySegmentStartPoint, primarySegmentEndPoint);

        this.UpdateShapes(this._startPoint, this._endPoint, segment, primarySegment);
    }

    /// <summary>
    /// Counterpart of UpdatePoints: it stores both widths and redraws from the stored Segment with
    /// the same Y shift, or returns after storing if no segment has arrived yet. Setting
    /// DistanceInPrice also updates the domain Distance.
    /// </summary>
    public void UpdateDistance(double distanceInPrice, double distanceInPixels)
    {
        this.DistanceInPrice = distanceInPrice;
        this.DistanceInPixels = distanceInPixels;

        if (this.Segment == null) return;

        var primarySegmentStartPoint = PixelCoordinates.Create(this.Segment.StartPoint.X, this.Segment.StartPoint.Y - distanceInPixels);
        var primarySegmentEndPoint = PixelCoordinates.Create(this.Segment.EndPoint.X, this.Segment.EndPoint.Y - distanceInPixels);
        var primarySegment = new Segment(primarySegmentStartPoint, primarySegmentEndPoint);

        this.UpdateShapes(this._startPoint, this._endPoint, this.Segment, primarySegment);
    }

    /// <summary>
    /// Both axis callbacks run the full recompute: either change moves the points' pixel positions,
    /// and a Y change also alters the pixel width of the same price distance.
    /// </summary>
    public void OnDateTimeTransformationChanged()
    {
        this.UpdateSegmentAndShapes();
    }

    public void OnYTransformationChanged()
    {
        this.UpdateSegmentAndShapes();
    }

    /// <summary>
    /// Registers the listener on the UI thread at High priority; the shared token drops the
    /// registration if Dispose runs before it executes.
    /// </summary>
    private void SubscribesToPriceTransformationChangedInUIThread()
    {
        this._uiThreadDispatcher.ExecuteAsync(
            () => this._panelContext.PriceTransformationChangedEvent.AddListener(this, true),
            DispatcherPriority.High,
            this._cancellationToken);
    }

    private void SubscribesToDateTimeTransformationChangedInUIThread()
    {
        this._uiThreadDispatcher.ExecuteAsync(
            () => this._panelContext.ChartContext.DateTimeTransformationChangedEvent.AddListener(this, true),
            DispatcherPriority.High,
            this._cancellationToken);
    }

    private void OnDistanceInPriceChanged(double value) => this._equidistantPriceChannel.Distance = value;

    private ILineShapeViewModel[] CreateLines(IShapeViewModelFactory shapeViewModelFactory)
    {
        this._primaryLineShapeViewModel = shapeViewModelFactory.CreateLine(this._boundaryProvider, this.LineParameters);
        this._primaryLineShapeViewModel.ExtendToInfinity = this._equidistantPriceChannel.ExtendToInfinity;
        this._primaryLineShapeViewModel.ShowAngle = this._equidistantPriceChannel.ShowAngle;

        this._secondaryLineShapeViewModel = shapeViewModelFactory.CreateLine(this._boundaryProvider, this.LineParameters);
        this._secondaryLineShapeViewModel.ExtendToInfinity = this._equidistantPriceChannel.ExtendToInfinity;

        return new[] { this._primaryLineShapeViewModel, this._secondaryLineShapeViewModel };
    }

    /// <summary>
    /// The start and end markers have no aura, while the marker placed on the shifted line gets
    /// AuraMode.DoubleWidth.
    /// </summary>
    private IMarkerViewModel[] CreateMarkers(IShapeViewModelFactory shapeViewModelFactory)
    {
        this._startPointMarkerViewModel = shapeViewModelFactory.CreateMarker(AuraMode.None);
        this._endPointMarkerViewModel = shapeViewModelFactory.CreateMarker(AuraMode.None);
        this._middlePointMarkerViewModel = shapeViewModelFactory.CreateMarker(AuraMode.DoubleWidth);

        return new[] { this._startPointMarkerViewModel, this._endPointMarkerViewModel, this._middlePointMarkerViewModel };
    }

    private void UpdateSegmentAndShapesInUiThread()
    {
        this._uiThreadDispatcher.ExecuteAsync(this.UpdateSegmentAndShapes, DispatcherPriority.Middle, this._cancellationToken);
    }

    /// <summary>
    /// Converts the stored price width to pixels first, so DistanceInPixels is updated even when a
    /// point has no pixel position. In that case the method returns and the shapes keep their old
    /// positions. Otherwise the new segment goes through UpdatePoints, which redraws when that
    /// pixel width is not null.
    /// </summary>
    private void UpdateSegmentAndShapes()
    {
        this.DistanceInPixels = this._panelContext.YTransformation.GetPixelDistanceFromPriceDistance(this.DistanceInPrice);

        var startPointCoordinates = this._panelContext.GetPixelCoordinates(this._startPoint);
        var endPointCoordinates = this._panelContext.GetPixelCoordinates(this._endPoint);

        if (startPointCoordinates == null || endPointCoordinates == null) return;

        var segment = new Segment(startPointCoordinates.Value, endPointCoordinates.Value);

        this.UpdatePoints(this._startPoint, this._endPoint, segment);
    }
    
    /// <summary>
    /// Writes the points into the point view models, and the base segment into the primary line and
    /// the start and end markers. The shifted segment goes to the secondary line, and the middle
    /// marker is placed by GetMiddlePoint of the shifted segment.
    /// </summary>
    private void UpdateShapes(IPoint startPoint, IPoint endPoint, Segment segment, Segment secondarySegment)
    {
        this.StartPointViewModel.DateTime = startPoint.DateTime;
        this.StartPointViewModel.Price = startPoint.Price;
        this.EndPointViewModel.DateTime = endPoint.DateTime;
        this.EndPointViewModel.Price = endPoint.Price;

        this._primaryLineShapeViewModel?.Segment.SetPoints(segment.StartPoint, segment.EndPoint);
        this._secondaryLineShapeViewModel?.Segment.SetPoints(secondarySegment.StartPoint, secondarySegment.EndPoint);

        if (this._startPointMarkerViewModel != null)
        {
            this._startPointMarkerViewModel.PointCoordinates = segment.StartPoint;
        }

        if (this._endPointMarkerViewModel != null)
        {
            this._endPointMarkerViewModel.PointCoordinates = segment.EndPoint;
        }

        if (this._middlePointMarkerViewModel != null)
        {
            this._middlePointMarkerViewModel.PointCoordinates = secondarySegment.GetMiddlePoint();
        }
    }

    /// <summary>
    /// Runs on the domain Updated event: copies extend-to-infinity and show-angle into this view
    /// model's fields, and fresh line parameters into both lines. Show-angle is applied only to the
    /// primary line, as in CreateLines.
    /// </summary>
    private void UpdateShapesStyle()
    {
        this.ExtendToInfinity = this._equidistantPriceChannel.ExtendToInfinity;
        this.ShowAngle = this._equidistantPriceChannel.ShowAngle;

        if (this._primaryLineShapeViewModel != null)
        {
            this._primaryLineShapeViewModel.ExtendToInfinity = this._equidistantPriceChannel.ExtendToInfinity;
            this._primaryLineShapeViewModel.ShowAngle = this._equidistantPriceChannel.ShowAngle;
            this._primaryLineShapeViewModel.LineParameters = this._equidistantPriceChannel.ToLineParameters();
        }

        if (this._secondaryLineShapeViewModel != null)
        {
            this._secondaryLineShapeViewModel.LineParameters = this._equidistantPriceChannel.ToLineParameters();
            this._secondaryLineShapeViewModel.ExtendToInfinity = this._equidistantPriceChannel.ExtendToInfinity;
        }
    }
    
    private void OnShowAngleChanged(bool showAngle) => this._equidistantPriceChannel.ShowAngle = showAngle;
    private void OnExtendToInfinityChanged(bool extendToInfinity) => this._equidistantPriceChannel.ExtendToInfinity = extendToInfinity;

    /// <summary>
    /// Only the primary line receives the selection state; the secondary line keeps its look.
    /// </summary>
    protected override void OnSelectionChanged(bool isSelected)
    {
        base.OnSelectionChanged(isSelected);

        if (this._primaryLineShapeViewModel != null)
        {
            this._primaryLineShapeViewModel.IsSelected = isSelected;
        }
    }

    /// <summary>
    /// Cancelling first drops any still-queued subscription or initial update. Listener removal is
    /// then queued with CancellationToken.None so that the already-cancelled token does not skip
    /// it.
    /// </summary>
    public override void Dispose()
    {
        this._cancellationTokenSource.CancelAndDispose();

        this._equidistantPriceChannel.Updated -= this.UpdateShapesStyle;

        this._uiThreadDispatcher.ExecuteAsync(() => this._panelContext.PriceTransformationChangedEvent.RemoveListener(this), DispatcherPriority.High, CancellationToken.None);
        this._uiThreadDispatcher.ExecuteAsync(() => this._panelContext.ChartContext.DateTimeTransformationChangedEvent.RemoveListener(this), DispatcherPriority.High, CancellationToken.None);

        this.Lines.DisposeAll();

        this._boundaryProvider.Dispose();

        this.StartPointViewModel.Dispose();
        this.EndPointViewModel.Dispose();

        this._extendToInfinityField.Dispose();
        this._distanceInPriceField.Dispose();
        this._distanceInPixelsField.Dispose();
        this._segmentField.Dispose();
        this._showAngleField.Dispose();

        base.Dispose();
    }
}
