/*
 * Hosts the main panel of a full-screen chart. It inflates a layout, styles the bid and ask price
 * lines, and binds axes, price lines, drawing and trade collections, warning buttons and the
 * scroll-to-end image to an IMainPanelViewModel. It also builds the gesture and drawing
 * controllers. Prebind copies view-model values onto child views directly, and CreateBindings
 * keeps those and further properties in sync. CreateControllersIfPossible builds controllers,
 * awaiting the drawing collection on the way, while DisposeControllersIfNeeded cancels that
 * pending work and disposes everything; the two share _privateCancellationToken.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using global::Android.Graphics;
using global::MvvmCross.Binding.BindingContext;
using global::MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Chart.AutoScale;
using Mobile.Droid.miriNex.Views.Chart.Axises;
using Mobile.Droid.miriNex.Views.Chart.Axises.Y;
using Mobile.Droid.miriNex.Views.Chart.Crosshair;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Chart.Drawings.HorizontalLine;
using Mobile.Droid.miriNex.Views.Chart.Drawings.VerticalLine;
using Mobile.Droid.miriNex.Views.Chart.NewDrawings;
using Mobile.Droid.miriNex.Views.Chart.Scroll;
using Mobile.Droid.miriNex.Views.Chart.Targets;
using Mobile.Droid.miriNex.Views.Chart.Trades;
using Mobile.Droid.miriNex.Views.Chart.Zoom;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.NewDrawings;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Trades;
using dorlaTor.API;
using System;
using Core.Framework.Extension.Cancellation;
using PclColor = Core.Framework.Extension.System.Color;
using R = Mobile.Droid.miriNex.Resource;
using Common.Domain.Extensions;
using Mobile.ViewModels.Chart.Targets;
using ChartOption = Mobile.ViewModels.Chart.ChartOption;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// Child views are found by id in the layout from LayoutId. Controllers live in fields and
    /// exist only between a successful CreateControllersIfPossible and the next
    /// DisposeControllersIfNeeded.
    /// </summary>
    public class MainPanelView : ChartViewWithInnerControllers<MainPanelView, IMainPanelViewModel>
    {
        /// <summary>
        /// Every controller field stays null when the view model is null or the chart is not full
        /// screen. DisposeControllersIfNeeded disposes each one and resets it to null, so a null
        /// here means there is no live controller.
        /// </summary>
        private ScrollController _scrollController;
        private ScaleToFitOnDoubleTapController _scaleToFitOnDoubleTapController;
        private AutoScaleController _autoScaleController;
        private ICrosshairPanelController _crosshairPanelController;
        private ZoomController _zoomController;
        private IDrawingsCollectionController _verticalLineCollectionController;
        private IDrawingsCollectionController _horizontalLineCollectionController;
        private IDrawingsCollectionController _equidistantChannelCollectionController;
        private IDrawingsCollectionController _rectangleCollectionController;
        private IChartTradeCollectionController _chartTradeCollectionController;
        /// <summary>
        /// Holds the token for the current creation run. It is replaced at the start of each run,
        /// then cancelled and cleared on disposal. CreateControllersIfPossible keeps a local copy
        /// because this field can become null while it awaits.
        /// </summary>
        private IPrivateCancellationToken _privateCancellationToken;
        private IDrawingsController _drawingsController;

        public MainPanelView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Every child view looked up by id below must exist in this layout, or FindViewById
        /// returns null.
        /// </summary>
        protected override int LayoutId =>
            Resource.Layout.chart_main_panel_view;
            
        /// <summary>
        /// Each lookup property calls FindViewById on every read rather than caching, so repeated
        /// reads in one method repeat the search.
        /// </summary>
        private PriceLineView BidLineView => FindViewById<PriceLineView>(Resource.Id.bidLineView);
        
        private PriceLineView AskLineView => FindViewById<PriceLineView>(Resource.Id.askLineView);
        
        private View XAxisSeparator  => FindViewById<View>(Resource.Id.xAxisSeparator);
        
        private View YAxisSeparator  => FindViewById<View>(Resource.Id.yAxisSeparator);

        private XAxis XAxis => FindViewById<XAxis>(Resource.Id.xAxis);

        private YAxis YAxis =>
            FindViewById<YAxis>(Resource.Id.yAxis);

        private ImageView ScrollToTheEndImageView =>
            FindViewById<ImageView>(Resource.Id.scrollToTheEndImageView);

        /// <summary>
        /// The grid area is passed to every controller except auto-scale and scale-to-fit, which
        /// take the panel view model and, for scale-to-fit, the Y axis.
        /// </summary>
        private MainPanelGridArea MainPanelGridArea => 
            FindViewById<MainPanelGridArea>(Resource.Id.mainPanelGridArea);
        
        private CrosshairToolPanelView CrosshairToolPanelView => 
            FindViewById<CrosshairToolPanelView>(Resource.Id.chartCrosshairToolPanelView);
        
        private ChartVerticalLineCollectionView ChartVerticalLineCollectionView =>
            FindViewById<ChartVerticalLineCollectionView>(Resource.Id.chartVerticalLineCollectionView);
        
        private ChartHorizontalLineCollectionView ChartHorizontalLineCollectionView =>
            FindViewById<ChartHorizontalLineCollectionView>(Resource.Id.chartHorizontalLineCollectionView);
        
        private ChartTradeCollectionView ChartTradeCollectionView =>
            FindViewById<ChartTradeCollectionView>(Resource.Id.chartTradeCollectionView);
        
        private ChartTargetLevelCollectionView ChartTargetLevelCollectionView =>
            FindViewById<ChartTargetLevelCollectionView>(Resource.Id.chartTargetLevelCollectionView);
        
        private DrawingsAnchorView DrawingsAnchorView => 
            FindViewById<DrawingsAnchorView>(Resource.Id.drawingAnchorView);
        
        private FrameLayout LimitTradesCountWarningImageHolderView =>
            FindViewById<FrameLayout>(Resource.Id.limitedTradesButtonHolderView);

        private FrameLayout HangingTrendBarRequestsWarningImageHolderView =>
            FindViewById<FrameLayout>(Resource.Id.hangingTrendBarRequestButtonHolderView);

        /// <summary>
        /// Sets fixed styling that no binding covers. The crosshair tool panel shows its date-time
        /// label, vertical lines show their X-axis label, and both price lines get their resource
        /// colour at the shared default width. The base styling call runs first.
        /// </summary>
        protected override void ApplyStyles()
        {
            base.ApplyStyles();
            
            CrosshairToolPanelView.ShowDateTimeLabel = true;
            ChartVerticalLineCollectionView.ShowXAxisLabelForVerticalLine = true;
            
            var defaultLineWidth = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
            
            var bidLineColor = R.Color.bidLineColor.ColorFromResourceId();
            
            BidLineView.LineParameters = new LineParameters(bidLineColor, defaultLineWidth, 0);
            
            var askLineColor = R.Color.askLineColor.ColorFromResourceId();
            
            AskLineView.LineParameters = new LineParameters(askLineColor, defaultLineWidth, 0);
        }

        /// <summary>
        /// These factory helpers keep construction in one place; the zoom and scroll controllers
        /// also take services from the resolver.
        /// </summary>
        private static AutoScaleController CreateAutoScaleController(IPanelViewModel panelViewModel) =>
            new AutoScaleController(panelViewModel);

        private static ZoomController CreateZoomController(View gridArea, IPanelViewModel panelViewModel) =>
            new ZoomController(gridArea, panelViewModel, Resolve<IZoomService>());

        private static ScrollController CreateScrollController(IGridArea mainPanelGridArea, IPanelViewModel panelViewModel) =>
            new ScrollController(mainPanelGridArea, panelViewModel, Resolve<IChoreographer>());

        private static ScaleToFitOnDoubleTapController CreateScaleToFitOnDoubleTapController(IMainPanelViewModel panelViewModel, YAxis yAxis) =>
            new ScaleToFitOnDoubleTapController(panelViewModel, yAxis);

        /// <summary>
        /// Because this is async void, callers cannot await it or observe exceptions thrown after
        /// the await. The controllers created after the await appear only once the drawing
        /// collection arrives.
        /// </summary>
        protected override async void CreateControllersIfPossible(IMainPanelViewModel newViewModel)
        {
            // Stops when the view model is null, or when a token exists and is already cancelled.
            // After DisposeControllersIfNeeded the field is null, so a later call proceeds: for
            // example, dispose followed by a new view model yields a fresh set of controllers.
            if (newViewModel == null || (_privateCancellationToken != null && _privateCancellationToken.IsCanceled))
                return;

            var panelViewModel = newViewModel;
            var panelContext = panelViewModel.PanelContext;
            
            // Only a full-screen chart gets controllers. For any other size every controller field
            // stays null, so this class adds no scroll, zoom, auto-scale, crosshair or drawing
            // handling.
            if (panelContext.ChartContext.ChartSize != Mobile.ViewModels.Chart.ChartSize.FullScreen)
                return;

            // A new token is created for each run. The post-await check reads the local copy,
            // since disposal may reset the field to null in the meantime.
            _privateCancellationToken = new PrivateCancellationToken();
            var privateCancellationToken = _privateCancellationToken;
            
            // These five controllers are created synchronously, before the await. They therefore
            // exist even if the drawing collection never arrives, and disposal still reaches them
            // through their fields.
            _scrollController = CreateScrollController(MainPanelGridArea, panelViewModel);
            _scaleToFitOnDoubleTapController = CreateScaleToFitOnDoubleTapController(newViewModel, YAxis);
            _zoomController = CreateZoomController(MainPanelGridArea, panelViewModel);
            _autoScaleController = CreateAutoScaleController(panelViewModel);
            _crosshairPanelController =
                Resolve<ICrosshairPanelControllerFactory>().Create(true,
                    panelContext, 
                    panelViewModel.CrosshairToolPanelViewModel,
                    MainPanelGridArea);
            

            // Waits for the main-thread drawing collection view model, passing this run's public
            // token so that disposal can cancel the wait.
            var drawingsCollectionViewModel = await panelViewModel.DrawingViewModelCollection.GetMainThreadViewModelAsync(privateCancellationToken.PublicToken).HandleCancellationForNullable();
            // The await can finish after DisposeControllersIfNeeded has cancelled the token and
            // set the field to null. Checking this call's own token here stops drawing and trade controllers
            // from being created for a view whose controllers were already torn down.
            if (privateCancellationToken.IsCanceled) return;
            
            // One factory serves four drawing collections: vertical lines, horizontal lines,
            // equidistant price channels and rectangles. Each gets its own controller over the
            // grid area, so each is disposed separately.
            _verticalLineCollectionController = Resolve<IDrawingsCollectionControllerFactory>().Create(
                panelContext,
                drawingsCollectionViewModel.VerticalLines,
                MainPanelGridArea);
            
            _horizontalLineCollectionController = Resolve<IDrawingsCollectionControllerFactory>().Create(
                panelContext,
                drawingsCollectionViewModel.HorizontalLines,
                MainPanelGridArea);
            
            _equidistantChannelCollectionController = Resolve<IDrawingsCollectionControllerFactory>().Create(
                panelContext,
                drawingsCollectionViewModel.EquidistantPriceChannels,
                MainPanelGridArea);
            
            _rectangleCollectionController = Resolve<IDrawingsCollectionControllerFactory>().Create(
                panelContext,
                drawingsCollectionViewModel.Rectangles,
                MainPanelGridArea);

            // The trade controller takes the panel's Trades view model rather than the awaited
            // drawing collection, yet it is still created only after the await and its
            // cancellation check.
            _chartTradeCollectionController = Resolve<IChartTradeCollectionControllerFactory>()
                .Create(panelContext, panelViewModel.Trades, MainPanelGridArea);

            // Created last; it receives both the grid area's drawings view and the anchor view,
            // together with the panel context.
            _drawingsController = Resolve<IDrawingsControllerFactory>().Create(MainPanelGridArea.DrawingsView,
                DrawingsAnchorView,
                MainPanelGridArea,
                panelViewModel.PanelContext);
        }

        /// <summary>
        /// Resolves from the application-wide resolver on each call. The static helpers above use
        /// it, and creation resolves the drawings collection factory four times.
        /// </summary>
        static T Resolve<T>() =>
            Core.Framework.Extension.Application.Resolver.Instance.Resolve<T>();

        /// <summary>
        /// Assigns directly from the view model the same values that CreateBindings keeps in sync,
        /// covering axes, price lines, grid area and crosshair panel. Ask and bid visibility go
        /// through the same flag converter the bindings use, with ChartOption.Ask and
        /// ChartOption.Bid as parameters. Always returns true after the base call.
        /// </summary>
        public override bool Prebind(IMainPanelViewModel viewModel)
        {
            base.Prebind(viewModel);
            
            XAxis.ZoomParameters = viewModel.ChartContextViewModel.ZoomParameters;
            XAxis.PanelViewModel = viewModel;

            YAxis.ScalePrecision = viewModel.ScalePrecision;
            YAxis.PanelViewModel = viewModel;

            AskLineView.Price = viewModel.AskLineViewModelWrapper.UIThreadPriceLineViewModel.Price;
            AskLineView.PanelContext = viewModel.PanelContext;

            AskLineView.Visibility =
                HasFlagToVisibleOtherwiseToGoneConverter.Convert(viewModel.ChartOptionsViewModel.Options,
                    ChartOption.Ask);

            BidLineView.Price = viewModel.BidLineViewModelWrapper.UIThreadPriceLineViewModel.Price;
            BidLineView.Visibility =
                HasFlagToVisibleOtherwiseToGoneConverter.Convert(viewModel.ChartOptionsViewModel.Options,
                    ChartOption.Bid);
            BidLineView.PanelContext = viewModel.PanelContext;

            MainPanelGridArea.DataContext = viewModel;
            
            CrosshairToolPanelView.DataContext = viewModel.CrosshairToolPanelViewModel;
            
            
            return true;
        }
        

        /// <summary>
        /// Binds child views to view-model paths, one way except for click commands and data
        /// contexts. Colour values from the colours configuration are converted with ToAndroidColor
        /// inside each setter.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<MainPanelView, IMainPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
                
            bindingSet.BindOneWay(XAxis, (v, value) => v.ZoomParameters = value, vm => vm.ChartContextViewModel.ZoomParameters);
            
            // The X axis, Y axis and drawing anchor receive the whole view model as their
            // PanelViewModel, through the nullify-on-dispose variant that is also used for panel
            // contexts and item sources.
            bindingSet.BindOneWayNullifyOnDispose(XAxis, (v, value) => v.PanelViewModel = value, vm => vm);
            
            bindingSet.BindOneWay(XAxis, (v, value) => v.SeparatorStroke = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisSeparator);
            
            bindingSet.BindOneWay(XAxis, (v, value) => v.LabelForeground = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisLabelForeground);
            
            
            bindingSet.BindOneWay(YAxis, (v, value) => v.ScalePrecision = value, vm => vm.ScalePrecision);
            
            bindingSet.BindOneWayNullifyOnDispose(YAxis, (v, value) => v.PanelViewModel = value, vm => vm);
            
            bindingSet.BindOneWay(YAxis, (v, value) => v.SeparatorStroke = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisSeparator);
            
            bindingSet.BindOneWay(YAxis, (v, value) => v.LabelForeground = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisLabelForeground);
                
            bindingSet.BindOneWay(AskLineView, (v, value) => v.Price = value, vm => vm.AskLineViewModelWrapper.UIThreadPriceLineViewModel.Price);
            
            // Visibility follows the Options value, with ChartOption.Ask as the converter
            // parameter, matching the direct assignment in Prebind; the bid line below uses
            // ChartOption.Bid.
            bindingSet.BindVisibility(AskLineView, vm => vm.ChartOptionsViewModel.Options, HasFlagToVisibleOtherwiseToGoneConverter.Instance, ChartOption.Ask);
            
            bindingSet.BindOneWayNullifyOnDispose(AskLineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
            
            bindingSet.BindOneWay(AskLineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background);
            
            bindingSet.BindOneWay(BidLineView, (v, value) => v.Price = value, vm => vm.BidLineViewModelWrapper.UIThreadPriceLineViewModel.Price);
            
            bindingSet.BindVisibility(BidLineView, vm => vm.ChartOptionsViewModel.Options ,HasFlagToVisibleOtherwiseToGoneConverter.Instance, ChartOption.Bid);
            
            bindingSet.BindOneWayNullifyOnDispose(BidLineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
            
            bindingSet.BindOneWay(BidLineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background);
            
            // These data contexts match the assignments in Prebind: the grid area gets the panel
            // view model and the crosshair panel gets its own tool view model.
            bindingSet.BindDataContext(MainPanelGridArea, vm => vm);
            
            bindingSet.BindDataContext(CrosshairToolPanelView, vm => vm.CrosshairToolPanelViewModel);

            // Collection views take their ItemsSource from main-thread view models for trades,
            // vertical lines, horizontal lines and target levels. Channels and rectangles get no
            // collection view binding here and are handled only through their controllers.
            bindingSet.BindOneWayNullifyOnDispose(ChartTradeCollectionView, (v, value) => v.ItemsSource = value, vm => vm.Trades.MainThreadViewModel.Items);
            
            bindingSet.BindOneWayNullifyOnDispose(ChartVerticalLineCollectionView, (v, value) => v.ItemsSource = value, vm => vm.DrawingViewModelCollection.MainThreadViewModel.VerticalLines);
             
            bindingSet.BindOneWayNullifyOnDispose(ChartHorizontalLineCollectionView, (v, value) => v.ItemsSource = value, vm => vm.DrawingViewModelCollection.MainThreadViewModel.HorizontalLines);
             
            bindingSet.BindOneWayNullifyOnDispose(ChartTargetLevelCollectionView, (v, value) => v.ItemsSource = value, vm => vm.Target.MainThreadViewModel.Levels);
            
            // The panel background and both axis separators follow the colours configuration,
            // alongside the axis colours bound above.
            bindingSet.BindBackgroundToPclColor(this, vm => vm.ColorsViewModel.Configuration.Background);
            
            bindingSet.BindBackgroundToPclColor(YAxisSeparator, vm => vm.ColorsViewModel.Configuration.AxisSeparator);
            
            bindingSet.BindBackgroundToPclColor(XAxisSeparator, vm => vm.ColorsViewModel.Configuration.AxisSeparator);
            
            bindingSet
                .BindOneWayNullifyOnDispose(DrawingsAnchorView, (v, value) => v.PanelViewModel = value, vm => vm)
                .BindOneWay(DrawingsAnchorView, (v, value) => v.ChartTheme = value, vm => vm.ColorsViewModel.Configuration.Theme);

            // Each warning holder shows or hides from a view-model flag and runs its matching
            // dialog command on click.
            bindingSet
                .BindVisibility(LimitTradesCountWarningImageHolderView, vm => vm.Trades.MainThreadViewModel.IsWarningImageVisible)
                .BindClick(LimitTradesCountWarningImageHolderView, vm => vm.Trades.MainThreadViewModel.ShowLimitWarningDialogCommand);

            bindingSet
                .BindVisibility(HangingTrendBarRequestsWarningImageHolderView,
                    vm => vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel.HasHangingRequests)
                .BindClick(HangingTrendBarRequestsWarningImageHolderView,
                    vm => vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel
                        .ShowHangingRequestsDialogCommand);
            
            bindingSet
                .BindVisibility(HangingTrendBarRequestsWarningImageHolderView,
                    vm => vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel.HasHangingRequests)
                .BindClick(HangingTrendBarRequestsWarningImageHolderView,
                    vm => vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel
                        .ShowHangingRequestsDialogCommand);

            // The scroll-to-end image reads ScrollToDefaultPositionKind twice: one converter picks
            // the image resource and another sets visibility. A click runs ScrollToTheEndCommand.
            bindingSet
                .BindClick(ScrollToTheEndImageView, vm => vm.ScrollToDefaultPositionViewModel.ScrollToTheEndCommand)
                .BindImageResourceFromId(ScrollToTheEndImageView,
                    vm => vm.ScrollToDefaultPositionViewModel.ScrollToDefaultPositionKind,
                    ScrollToDefaultPositionKindToResourceIdConverter.Instance)
                .BindVisibility(ScrollToTheEndImageView, vm => vm.ScrollToDefaultPositionViewModel.ScrollToDefaultPositionKind,
                    ScrollToDefaultPositionKindToVisibilityConverter.Instance);
        }

        /// <summary>
        /// Cancels the token first, so a creation run still waiting on the drawing collection
        /// returns at its post-await check instead of adding controllers after teardown. Each field
        /// is then disposed and set to null. The null-conditional calls make a repeated call, or a
        /// call when no controllers were created, do nothing.
        /// </summary>
        protected override void DisposeControllersIfNeeded()
        {
            _privateCancellationToken?.Cancel();
            // Clearing the field lets the next CreateControllersIfPossible pass its first guard
            // and start a new run.
            _privateCancellationToken = null;
            
            _scrollController?.Dispose();
            _scrollController = null;
            
            _autoScaleController?.Dispose();
            _autoScaleController = null;
            
            _scaleToFitOnDoubleTapController?.Dispose();
            _scaleToFitOnDoubleTapController = null;

            _crosshairPanelController?.Dispose();
            _crosshairPanelController = null;

            _zoomController?.Dispose();
            _zoomController = null;

            _verticalLineCollectionController?.Dispose();
            _verticalLineCollectionController = null;
                        
            _horizontalLineCollectionController?.Dispose();
            _horizontalLineCollectionController = null;
            
            _equidistantChannelCollectionController?.Dispose();
            _equidistantChannelCollectionController = null;

            _rectangleCollectionController?.Dispose();
            _rectangleCollectionController = null;

            _chartTradeCollectionController?.Dispose();
            _chartTradeCollectionController = null;

            _drawingsController?.Dispose();
            _drawingsController = null;
        }
    }
    
}
