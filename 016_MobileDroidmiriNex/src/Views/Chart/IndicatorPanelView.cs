/*
 * Builds the indicator chart panel. It binds the panel view model to the Y axis, the crosshair
 * panel, the grid area, the vertical-line collection view and the background colours. For each
 * view model it creates one set of gesture and scale controllers, and DisposeControllersIfNeeded
 * tears that set down. All controllers are created synchronously except the vertical-line
 * controller, which waits for an async fetch of the main-thread drawing collection. A per-call
 * cancellation token stored in a field lets dispose stop that pending step.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using JetBrains.Annotations;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Logs;
using Mobile.Droid.miriNex.Views.Chart.AutoScale;
using Mobile.Droid.miriNex.Views.Chart.Axises.Y;
using Mobile.Droid.miriNex.Views.Chart.Crosshair;
using Mobile.Droid.miriNex.Views.Chart.Drawings.VerticalLine;
using Mobile.Droid.miriNex.Views.Chart.Grid;
using Mobile.Droid.miriNex.Views.Chart.Scroll;
using Mobile.Droid.miriNex.Views.Chart.Zoom;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Collections;
using Common.Domain.Extensions;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Tasks;
using Color = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Chart;

public class IndicatorPanelView : ChartViewWithInnerControllers<IndicatorPanelView, IIndicatorPanelViewModel>
{
    /// <summary>
    /// These controllers are created in CreateControllersIfPossible. DisposeControllersIfNeeded
    /// disposes each one and sets it back to null.
    /// </summary>
    private AutoScaleController _autoScaleController;
    private ICrosshairPanelController _crosshairPanelController;
    private IDrawingsCollectionController _verticalLineCollectionController;
    private ScrollController _scrollController;
    private ZoomController _zoomController;

    /// <summary>
    /// Holds the token of the most recent controller build. Each build replaces it, dispose cancels
    /// and clears it, and the check after the await compares the local token against this field.
    /// </summary>
    [CanBeNull]
    private IPrivateCancellationToken _privateCancellationToken;

    private ScaleToFitOnDoubleTapController _scaleToFitOnDoubleTapController;

    public IndicatorPanelView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }

    /// <summary>
    /// The child-view properties at the end of the class look up ids inside this layout.
    /// </summary>
    protected override int LayoutId => Resource.Layout.indicator_panel_view;

    /// <summary>
    /// Resolves the choreographer from the global Resolver on every call, so each new view model
    /// gets a freshly built ScrollController.
    /// </summary>
    private static ScrollController CreateScrollController(IGridArea mainPanelGridArea,
        IPanelViewModel panelViewModel)
    {
        IChoreographer chartChoreographer = Resolver.Instance.Resolve<IChoreographer>();

        return new ScrollController(mainPanelGridArea, panelViewModel, chartChoreographer);
    }

    protected override void ApplyStyles()
    {
        base.ApplyStyles();

        // These two flags are set after base.ApplyStyles, so they are the last values written for
        // them here.
        CrosshairToolPanelView.ShowDateTimeLabel = false;
        ChartVerticalLineCollectionView.ShowXAxisLabelForVerticalLine = false;
    }

    protected override void CreateBindings(
        MvxFluentBindingDescriptionSet<IndicatorPanelView, IIndicatorPanelViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // Precision, panel view model and the two colours all flow one way to the Y axis. Each
        // Color is converted with ToAndroidColor before assignment.
        bindingSet.BindOneWay(YAxis,
            (YAxis v, int value) => v.ScalePrecision = value,
            vm => vm.ScalePrecision);

        // The view model itself is handed to the Y axis. This binding and the vertical-line
        // ItemsSource use the NullifyOnDispose variant, unlike the plain one-way bindings.
        bindingSet.BindOneWayNullifyOnDispose(YAxis,
            (YAxis v, IIndicatorPanelViewModel value) => v.PanelViewModel = value,
            vm => vm);

        bindingSet.BindOneWay(YAxis,
            (YAxis v, Color value) => v.SeparatorStroke = value.ToAndroidColor(),
            vm => vm.ColorsViewModel.Configuration.AxisSeparator);

        bindingSet.BindOneWay(YAxis,
            (YAxis v, Color value) => v.LabelForeground = value.ToAndroidColor(),
            vm => vm.ColorsViewModel.Configuration.AxisLabelForeground);

        // The crosshair panel gets its own sub view model, while the grid area gets the panel view
        // model itself.
        bindingSet.BindDataContext(CrosshairToolPanelView, vm => vm.CrosshairToolPanelViewModel);
        bindingSet.BindDataContext(IndicatorPanelGridArea, vm => vm);
        // Binds the vertical lines through the MainThreadViewModel property directly, whereas the
        // controller below obtains the same collection through GetMainThreadViewModelAsync.
        bindingSet.BindOneWayNullifyOnDispose(ChartVerticalLineCollectionView,
            (ChartVerticalLineCollectionView v, UIThreadCollection<IChartDrawingViewModel> value) => v.ItemsSource = value,
            vm => vm.DrawingViewModelCollection.MainThreadViewModel.VerticalLines);

        bindingSet.BindBackgroundToPclColor(this, vm => vm.ColorsViewModel.Configuration.Background);
        bindingSet.BindBackgroundToPclColor(SeparatorView, vm => vm.ColorsViewModel.Configuration.ToolsPanelBackground);

        bindingSet.BindBackgroundToPclColor(YAxisSeparator, vm => vm.ColorsViewModel.Configuration.AxisSeparator);
    }

    private static AutoScaleController CreateAutoScaleController(IPanelViewModel panelViewModel)
    {
        return new AutoScaleController(panelViewModel);
    }

    private static ZoomController CreateZoomController(Android.Views.View gridArea, IPanelViewModel panelViewModel)
    {
        IZoomService zoomService = Resolver.Instance.Resolve<IZoomService>();

        return new ZoomController(gridArea, panelViewModel, zoomService);
    }

    private static ScaleToFitOnDoubleTapController CreateScaleToFitOnDoubleTapController(
        IPanelViewModel panelViewModel, YAxis yAxis)
    {
        return new ScaleToFitOnDoubleTapController(panelViewModel, yAxis);
    }

    /// <summary>
    /// Declared async void, so it returns to the caller at the first await. A null view model
    /// creates nothing. Otherwise five controllers are built at once and the vertical-line
    /// controller only after the await.
    /// </summary>
    protected override async void CreateControllersIfPossible(IIndicatorPanelViewModel newViewModel)
    {
        if (newViewModel == null)
        {
            return;
        }

        // A new token per call, kept locally and in the field. After the await the local copy can
        // then be compared with whatever the field holds by then.
        IPrivateCancellationToken privateCancellationToken = new PrivateCancellationToken();
        _privateCancellationToken = privateCancellationToken;

        // Captured before the await and shared by the crosshair and vertical-line controllers.
        var panelContext = newViewModel.PanelContext;
        
        _scrollController =
            IndicatorPanelView.CreateScrollController(IndicatorPanelGridArea, newViewModel);

        _autoScaleController = IndicatorPanelView.CreateAutoScaleController(newViewModel);

        _scaleToFitOnDoubleTapController =
            IndicatorPanelView.CreateScaleToFitOnDoubleTapController(newViewModel, YAxis);

        _crosshairPanelController = Resolver.Instance.Resolve<ICrosshairPanelControllerFactory>().Create(
            false, panelContext,
            newViewModel.CrosshairToolPanelViewModel, IndicatorPanelGridArea);

        _zoomController = CreateZoomController(IndicatorPanelGridArea, newViewModel);

        // Disposal cancels the public token of this build. The checks below then decide whether
        // the build goes on.
        var drawingViewModels = await newViewModel.DrawingViewModelCollection.GetMainThreadViewModelAsync(privateCancellationToken.PublicToken)
            .HandleCancellation();

        // A cancelled or replaced token means the controllers were disposed while waiting; making the
        // vertical-line controller now would leave it with no one to dispose it.
        if (privateCancellationToken.IsCanceled || !ReferenceEquals(_privateCancellationToken, privateCancellationToken))
        {
            return;
        }

        // Created last, from the VerticalLines of the collection fetched above, and attached to
        // the same grid area.
        _verticalLineCollectionController = Resolver.Instance.Resolve<IDrawingsCollectionControllerFactory>().Create(
            panelContext,
            drawingViewModels.VerticalLines, IndicatorPanelGridArea);
    }

    ~IndicatorPanelView()
    {
    }

    /// <summary>
    /// The pending build is cancelled first, so an in-flight CreateControllersIfPossible sees
    /// IsCanceled after its await and stops. Each field is nulled after Dispose, so a repeated call
    /// finds nothing to dispose.
    /// </summary>
    protected override void DisposeControllersIfNeeded()
    {
        _privateCancellationToken?.Cancel();
        _privateCancellationToken = null;

        _scrollController?.Dispose();
        _scrollController = null;

        _scaleToFitOnDoubleTapController?.Dispose();
        _scaleToFitOnDoubleTapController = null;

        _crosshairPanelController?.Dispose();
        _crosshairPanelController = null;

        _autoScaleController?.Dispose();
        _autoScaleController = null;

        _zoomController?.Dispose();
        _zoomController = null;

        _verticalLineCollectionController?.Dispose();
        _verticalLineCollectionController = null;
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }

    /// <summary>
    /// Each of these properties calls FindViewById on every access; nothing is cached.
    /// </summary>
    private IndicatorPanelGridArea IndicatorPanelGridArea => FindViewById<IndicatorPanelGridArea>(Resource.Id.indicatorPanelGridArea);
    private YAxis YAxis => FindViewById<YAxis>(Resource.Id.yAxis);
    private Android.Views.View YAxisSeparator => FindViewById<Android.Views.View>(Resource.Id.yAxisSeparator);
    private CrosshairToolPanelView CrosshairToolPanelView => FindViewById<CrosshairToolPanelView>(Resource.Id.CrosshairToolPanelView);
    private Android.Views.View SeparatorView => FindViewById<Android.Views.View>(Resource.Id.SeparatorView);
    private ChartVerticalLineCollectionView ChartVerticalLineCollectionView => FindViewById<ChartVerticalLineCollectionView>(Resource.Id.ChartVerticalLineCollectionView);
}
