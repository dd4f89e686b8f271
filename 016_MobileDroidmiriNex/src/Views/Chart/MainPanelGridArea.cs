/*
 * Hosts the main chart panel's grid area: it inflates a layout, looks up its child layers (trend
 * bars, tick volume, grid lines, period separators, indicator lines, Ichimoku clouds, titles,
 * drawings and a progress area) and ties each one to the main panel view model through MvvmCross
 * fluent bindings. Prebind pushes zoom, plot type and frame period straight into the trend bars
 * view, and the binding set keeps those values and the others in step afterwards. A size
 * controller built from the view model's size provider lives between CreateControllersIfPossible
 * and DisposeControllersIfNeeded. Size changes are passed to a chart edge effect and then
 * announced through SizeChanged, and the edge effect is painted over the base content in OnDraw.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Views;
using Core.Framework.Extension.System;
using Android.Graphics;
using Android.Runtime;
using Android.Widget;
using Common.Domain.ChartFrames;
using Core.Framework.Extension;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Domain.Chart;
using Mobile.Droid.miriNex.Views.Chart.Grid;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.ViewModels.Chart.Panels.Drawings;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Services.Performance;
using MvvmCross.Platform.Converters;
using Common.Domain.Performance;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.Droid.miriNex.Views.Chart.Title;
using Mobile.Droid.miriNex.Views.Chart.Drawings.EquidistantPriceChannel;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Rectangle;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Panels;
using Mobile.Droid.miriNex.Views.Chart.NewDrawings;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// Besides hosting the chart layers, the view acts as an IGridArea by forwarding its own
    /// context, touch events and dimensions through explicit interface members near the end of the
    /// class.
    /// </summary>
    public class MainPanelGridArea : ChartViewWithInnerControllers<MainPanelGridArea, IMainPanelViewModel>, IGridArea
    {
        /// <summary>
        /// Each of these cached child views starts as null and is filled the first time its
        /// matching property runs FindViewById, so the layout is searched once per layer rather
        /// than on every binding.
        /// </summary>
        private Indicators.Panels.IndicatorLinesView _indicatorLinesView;
        private TrendBarsView _trendBarsView;
        private TickVolumeView _tickVolumeView;
        private View _progressBarArea;
        private VerticalGridLines _verticalGridLines;
        private HorizontalGridLines _horizontalGridLines;
        private PeriodSeparators _periodSeparators;
        /// <summary>
        /// Holds a controller only while a non-null view model is attached.
        /// DisposeControllersIfNeeded disposes it and clears the field.
        /// </summary>
        private SizeController _sizeController;
        private PanelTitleListView _panelTitleListView;

        /// <summary>
        /// The edge effect is created once per view. Its RedrawRequired event is wired to
        /// Invalidate so that each redraw request repaints this view, which in turn calls OnDraw
        /// and draws the effect again.
        /// </summary>
        public MainPanelGridArea(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
            EdgeEffect = new ChartEdgeEffect(context);
            EdgeEffect.RedrawRequired += Invalidate;
        }

        protected override int LayoutId => Resource.Layout.MainPanelGridArea;

        /// <summary>
        /// Raised from OnSizeChanged only after the edge effect has been given the new width and
        /// height.
        /// </summary>
        public event System.Action SizeChanged;

        public ChartEdgeEffect EdgeEffect { get; }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            // Android skips OnDraw for views flagged as not drawing, which is the default for
            // layout containers. Clearing the flag lets OnDraw run, and the edge effect is only
            // painted there.
            SetWillNotDraw(false);
        }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);

            // The edge effect is resized before SizeChanged fires, so any handler already sees an
            // effect that matches the new dimensions.
            EdgeEffect.SetSize(width, height);
            SizeChanged?.Invoke();
        }

        protected override void OnDraw(Canvas canvas)
        {
            // The whole draw runs inside a disposable measurement scope, so the base content and
            // the edge effect are timed together.
            using (SystemTrace.Measure())
            {
                base.OnDraw(canvas);
                // Drawing the edge effect after the base content places it on top of everything
                // the base draws.
                EdgeEffect.Draw(canvas);
            }
        }

        protected override void CreateControllersIfPossible(IMainPanelViewModel mainPanelViewModel)
        {
            // With no view model there is nothing to size from. The method returns without
            // touching _sizeController, so it stays null unless a controller already exists.
            if (mainPanelViewModel == null)
                return;

            _sizeController = new SizeController(this, mainPanelViewModel.SizeProvider);
        }

        protected override void DisposeControllersIfNeeded()
        {
            // The null-conditional call lets this run when no controller was ever created, for
            // example when only a null view model was seen.
            _sizeController?.Dispose();
            _sizeController = null;
        }

        public override bool Prebind(IMainPanelViewModel viewModel)
        {
            base.Prebind(viewModel);

            // These four values are copied once, directly, so the trend bars view holds them
            // without waiting for the bindings. BindTrendBarsView later binds the same properties
            // one way, and adds Theme, to follow later changes.
            TrendBarsView.PanelViewModel = viewModel;
            TrendBarsView.ZoomParameters = viewModel.ChartContextViewModel.ZoomParameters;
            TrendBarsView.PlotType = viewModel.PlotTypeViewModel.PlotType;
            TrendBarsView.ChartFramePeriod = viewModel.ChartContextViewModel.ChartFramePeriod;

            return true;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The progress area is shown or hidden according to IsLoading on the loading status
            // view model.
            bindingSet.BindVisibility(ProgressBarArea, vm => vm.LoadingStatusViewModel.IsLoading);

            BindTickVolumeView(bindingSet);
            BindHorizontalGridLines(bindingSet);
            BindVerticalGridLines(bindingSet);
            BindPeriodSeparators(bindingSet);
            BindTrendBarsView(bindingSet);

            // Each of these five collection-backed views takes its ItemsSource from a collection
            // on the view model. The two drawing collections are read through
            // DrawingViewModelCollection.MainThreadViewModel.
            bindingSet
                .BindOneWayNullifyOnDispose(
                    IndicatorLinesView,
                    (v, value) => v.ItemsSource = value,
                    vm => vm.IndicatorLineCollectionViewModel.IndicatorLines)

                .BindOneWayNullifyOnDispose(
                    CloudsOfIchimokusCollectionView,
                    (v, value) => v.ItemsSource = value,
                    vm => vm.CloudsOfIchimokusViewModel.Collection)

                .BindOneWayNullifyOnDispose(
                    PanelTitleListView,
                    (v, value) => v.ItemsSource = value,
                    vm => vm.TitleCollectionViewModel.Titles)

                .BindOneWayNullifyOnDispose(
                    ChartEquidistantPriceChannelCollectionView,
                    (v, value) => v.ItemsSource = value,
                    vm => vm.DrawingViewModelCollection.MainThreadViewModel.EquidistantPriceChannels)

                .BindOneWayNullifyOnDispose(
                    ChartRectangleCollectionView,
                    (v, value) => v.ItemsSource = value,
                    vm => vm.DrawingViewModelCollection.MainThreadViewModel.Rectangles);

            BindDrawingsView(bindingSet);
        }

        private void BindPeriodSeparators(MvxFluentBindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
        {
            // The vm => vm path hands the whole panel view model to the separators as their
            // PanelViewModel. The frame period, visibility flag and stroke color are bound
            // separately below.
            bindingSet
                .BindOneWayNullifyOnDispose(
                    PeriodSeparators,
                    (v, value) => v.PanelViewModel = value,
                    vm => vm);

            bindingSet
                .BindOneWay(
                    PeriodSeparators,
                    (v, value) => v.ChartFramePeriod = value,
                    vm => vm.ChartContextViewModel.ChartFramePeriod);

            bindingSet
                .BindVisibility(
                    PeriodSeparators,
                    vm => vm.IsPeriodSeparatorsVisibleViewModel.Value);

            // The configured color value is turned into an Android color by ToAndroidColor before
            // being assigned as the stroke.
            bindingSet
                .BindOneWay(
                    PeriodSeparators,
                    (v, value) => v.Stroke = value.ToAndroidColor(),
                    vm => vm.ColorsViewModel.Configuration.PeriodSeparatorsStroke);
        }

        private void BindHorizontalGridLines(MvxFluentBindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
        {
            // Visibility follows the whole Options value passed through the flag converter, with
            // ChartOption.AutoSnapChart as the converter parameter. The result therefore depends
            // on that single flag and not on the other options.
            bindingSet
                .BindVisibility(
                    HorizontalGridLines,
                    vm => vm.ChartOptionsViewModel.Options,
                    HasFlagToVisibleOtherwiseToGoneConverter.Instance,
                    ChartOption.AutoSnapChart);

            bindingSet
                .BindOneWayNullifyOnDispose(
                    HorizontalGridLines,
                    (v, value) => v.PanelViewModel = value,
                    vm => vm);

            bindingSet
                .BindOneWay(
                    HorizontalGridLines,
                    (v, value) => v.StrokeColor = value.ToAndroidColor(),
                    vm => vm.ColorsViewModel.Configuration.GridStroke);
        }

        private void BindVerticalGridLines(MvxFluentBindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
        {
            // This uses the same converter and the same AutoSnapChart parameter as the horizontal
            // lines, so both grid directions are shown or hidden together. Only the vertical lines
            // also receive zoom parameters.
            bindingSet
                .BindVisibility(
                    VerticalGridLines,
                    vm => vm.ChartOptionsViewModel.Options,
                    HasFlagToVisibleOtherwiseToGoneConverter.Instance,
                    ChartOption.AutoSnapChart);

            bindingSet
                .BindOneWay(
                    VerticalGridLines,
                    (v, value) => v.ZoomParameters = value,
                    vm => vm.ChartContextViewModel.ZoomParameters);

            bindingSet
                .BindOneWayNullifyOnDispose(
                    VerticalGridLines,
                    (v, value) => v.PanelViewModel = value,
                    vm => vm);

            // Both grid directions read the same GridStroke entry, so one configured color applies
            // to horizontal and vertical lines.
            bindingSet
                .BindOneWay(
                    VerticalGridLines,
                    (v, value) => v.StrokeColor = value.ToAndroidColor(),
                    vm => vm.ColorsViewModel.Configuration.GridStroke);
        }

        private void BindTrendBarsView(MvxFluentBindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
        {
            // Apart from Theme, these are the same properties Prebind sets. Here they are bound
            // one way so later changes in the view model reach the trend bars view.
            bindingSet

                .BindOneWayNullifyOnDispose(
                    TrendBarsView,
                    (v, value) => v.PanelViewModel = value,
                    vm => vm)

                .BindOneWay(
                    TrendBarsView,
                    (v, value) => v.ZoomParameters = value,
                    vm => vm.ChartContextViewModel.ZoomParameters)

                .BindOneWay(
                    TrendBarsView,
                    (v, value) => v.PlotType = value,
                    vm => vm.PlotTypeViewModel.PlotType)

                .BindOneWay(
                    TrendBarsView,
                    (v, value) => v.Theme = value,
                    vm => vm.ColorsViewModel.Configuration.Theme)

                .BindOneWay(
                    TrendBarsView,
                    (v, value) => v.ChartFramePeriod = value,
                    vm => vm.ChartContextViewModel.ChartFramePeriod);
        }

        private void BindDrawingsView(MvxFluentBindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
        {
            // The drawings layer gets the panel view model and the chart theme. Its DrawingsView
            // property has no cache, so each use repeats the layout lookup.
            bindingSet

                .BindOneWayNullifyOnDispose(
                    DrawingsView,
                    (v, value) => v.PanelViewModel = value,
                    vm => vm)

                .BindOneWay(
                    DrawingsView,
                    (v, value) => v.ChartTheme = value,
                    vm => vm.ColorsViewModel.Configuration.Theme);
        }

        private void BindTickVolumeView(MvxFluentBindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
        {
            // Tick volume visibility follows ShowTickVolume directly, with no converter.
            bindingSet.BindVisibility(TickVolumeView, vm => vm.ShowTickVolume);

            bindingSet
                .BindOneWayNullifyOnDispose(
                    TickVolumeView,
                    (v, value) => v.PanelViewModel = value,
                    vm => vm);

            bindingSet
                .BindOneWay(
                    TickVolumeView,
                    (v, value) => v.Stroke = value.ToAndroidColor(),
                    vm => vm.ColorsViewModel.Configuration.TickVolume);
        }        

        /// <summary>
        /// This and the other cached properties share a pattern. The ?? re-runs FindViewById
        /// whenever the field is still null, so a lookup that finds nothing is simply tried again
        /// on the next access.
        /// </summary>
        private Indicators.Panels.IndicatorLinesView IndicatorLinesView
        {
            get
            {
                return _indicatorLinesView
                    ?? (_indicatorLinesView = FindViewById<Indicators.Panels.IndicatorLinesView>(Resource.Id.chart_indicators));
            }
        }

        /// <summary>
        /// This property has no backing field, so each read searches the layout again. DrawingsView
        /// and the two drawing collection properties below behave the same way.
        /// </summary>
        private CloudsOfIchimokusCollectionPanelView CloudsOfIchimokusCollectionView
        {
            get { return FindViewById<CloudsOfIchimokusCollectionPanelView>(Resource.Id.ichimoku_clouds); }
        }

        private TrendBarsView TrendBarsView
        {
            get
            {
                return _trendBarsView
                    ?? (_trendBarsView = FindViewById<TrendBarsView>(Resource.Id.trend_bars));
            }
        }

        /// <summary>
        /// This is the only public child view property, so code outside the class reaches the
        /// drawings layer through it.
        /// </summary>
        public NewDrawings.DrawingsView DrawingsView
        {
            get { return FindViewById<NewDrawings.DrawingsView>(Resource.Id.drawings); }
        }

        private TickVolumeView TickVolumeView
        {
            get
            {
                return _tickVolumeView
                    ?? (_tickVolumeView = FindViewById<TickVolumeView>(Resource.Id.tick_volume));
            }
        }

        private View ProgressBarArea
        {
            get { return _progressBarArea ?? (_progressBarArea = FindViewById<View>(Resource.Id.progress_bar_area)); }
        }

        private VerticalGridLines VerticalGridLines
        {
            get
            {
                return _verticalGridLines
                    ?? (_verticalGridLines = FindViewById<VerticalGridLines>(Resource.Id.vertical_grid_lines));
            }
        }

        private HorizontalGridLines HorizontalGridLines
        {
            get
            {
                return _horizontalGridLines
                    ?? (_horizontalGridLines = FindViewById<HorizontalGridLines>(Resource.Id.chart_horizontal_grid_lines));
            }
        }

        private PeriodSeparators PeriodSeparators
        {
            get
            {
                return _periodSeparators
                    ?? (_periodSeparators = FindViewById<PeriodSeparators>(Resource.Id.period_separators));
            }
        }

        private PanelTitleListView PanelTitleListView
        {
            get { return _panelTitleListView ?? (_panelTitleListView = FindViewById<PanelTitleListView>(Resource.Id.titles)); }
        }

        /// <summary>
        /// This expression-bodied property is also uncached and does a fresh lookup on every
        /// access.
        /// </summary>
        private ChartEquidistantPriceChannelCollectionView ChartEquidistantPriceChannelCollectionView =>
            FindViewById<ChartEquidistantPriceChannelCollectionView>(Resource.Id.chart_equidistant_price_channel_collection);

        private ChartRectangleCollectionView ChartRectangleCollectionView =>
            FindViewById<ChartRectangleCollectionView>(Resource.Id.chart_rectangle_collection);

        #region IGridArea implementation

        /// <summary>
        /// The explicit interface members forward to the view's own Context, Touch, Width and
        /// Height, so IGridArea callers see the same values as the Android view.
        /// </summary>
        Context IGridArea.Context => Context;

        /// <summary>
        /// Subscribing and unsubscribing through IGridArea attach and remove handlers on the view's
        /// own Touch event, so both routes share one handler list.
        /// </summary>
        event System.EventHandler<TouchEventArgs> IGridArea.Touch
        {
            add { Touch += value; }
            remove { Touch -= value; }
        }

        /// <summary>
        /// Width and Height are read live from the view at each call, so they return zero until the
        /// view has been laid out.
        /// </summary>
        int IViewWithSize.Width => Width;

        int IViewWithSize.Height => Height;

        #endregion
    }
}
