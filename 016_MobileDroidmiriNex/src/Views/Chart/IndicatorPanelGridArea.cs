/*
 * Android chart panel view that shows an indicator-lines layer, vertical and horizontal grid
 * lines, period separators and a title list from an inflated layout, and ties each of them to the
 * indicator panel view model through MvvmCross bindings. It owns an edge-effect overlay, which is
 * resized whenever the view changes size and drawn after the base content. It then raises its own
 * SizeChanged event. A size controller is built for each non-null view model and disposed when
 * controllers are torn down. The same view is exposed as a grid area that forwards its context,
 * touch events and dimensions.
 */
using System;
using System.Drawing;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Grid;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Panels;
using Mobile.Droid.miriNex.Views.Chart.Title;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels.Indicators;
using MvvmCross.Binding.BindingContext;
using Color = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public class IndicatorPanelGridArea : ChartViewWithInnerControllers<IndicatorPanelGridArea, IIndicatorPanelViewModel>, IGridArea
    {
        private IndicatorLinesView _indicatorLinesView;
        private VerticalGridLines _verticalGridLines;
        private HorizontalGridLines _horizontalGridLines;
        private PeriodSeparators _periodSeparators;

        private SizeController _sizeController;
        private PanelTitleListView _panelTitleListView;

        public IndicatorPanelGridArea(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Subscribing Invalidate to RedrawRequired lets the edge effect ask for another OnDraw
            // pass, which is how it keeps redrawing itself.
            EdgeEffect = new ChartEdgeEffect(context);
            EdgeEffect.RedrawRequired += Invalidate;
        }

        protected override int LayoutId => Resource.Layout.indicator_panel_grid_area_view;

        public ChartEdgeEffect EdgeEffect { get; }
        public event Action SizeChanged;

        protected override void ApplyStyles()
        {
            base.ApplyStyles();
            // Without clearing this flag, Android can skip OnDraw for this view, and the edge
            // effect would never be painted.
            SetWillNotDraw(false);
        }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);
            // The edge effect is resized before SizeChanged fires, so handlers already see an
            // overlay that matches the new width and height.
            EdgeEffect.SetSize(width, height);
            SizeChanged?.Invoke();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // The effect is drawn after the base content so that it lies on top of it.
            EdgeEffect.Draw(canvas);
        }

        protected override void CreateControllersIfPossible(IIndicatorPanelViewModel newViewModel)
        {
            // With no view model there is no SizeProvider, so no controller is made; after
            // DisposeControllersIfNeeded the field stays null.
            if (newViewModel == null)
            {
                return;
            }

            _sizeController = new SizeController(this, newViewModel.SizeProvider);
        }

        protected override void DisposeControllersIfNeeded()
        {
            _sizeController?.Dispose();
            // Clearing the field makes a second dispose call a no-op through the null-conditional
            // call.
            _sizeController = null;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<IndicatorPanelGridArea, IIndicatorPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            bindingSet.BindOneWayNullifyOnDispose(IndicatorLinesView, (v, value) => v.ItemsSource = value, vm => vm.IndicatorLineCollectionViewModel.IndicatorLines);
            bindingSet.BindOneWayNullifyOnDispose(PanelTitleListView, (v, value) => v.ItemsSource = value, vm => vm.TitleCollectionViewModel.Titles);
            BindVerticalGridLines(bindingSet);
            BindHorizontalGridLines(bindingSet);
            BindPeriodSeparators(bindingSet);
        }

        private void BindPeriodSeparators(MvxFluentBindingDescriptionSet<IndicatorPanelGridArea, IIndicatorPanelViewModel> bindingSet)
        {
            // The whole view model is handed to the separators; the nullify-on-dispose variant
            // resets the property when the bindings are disposed.
            bindingSet.BindOneWayNullifyOnDispose(PeriodSeparators, (v, value) => v.PanelViewModel = value, vm => vm);
            bindingSet.BindOneWay(PeriodSeparators, (v, value) => v.ChartFramePeriod = value, vm => vm.ChartContextViewModel.ChartFramePeriod);
            bindingSet.BindVisibility(PeriodSeparators, vm => vm.IsPeriodSeparatorsVisibleViewModel.Value);
            bindingSet.BindOneWay(PeriodSeparators, (v, value) => v.Stroke = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.PeriodSeparatorsStroke);
        }

        private void BindHorizontalGridLines(MvxFluentBindingDescriptionSet<IndicatorPanelGridArea, IIndicatorPanelViewModel> bindingSet)
        {
            // The Grid flag in the chart options drives visibility: if the flag is set the lines
            // are Visible, otherwise Gone, so they also take no layout space.
            bindingSet.BindVisibility(HorizontalGridLines, vm => vm.ChartOptionsViewModel.Options, HasFlagToVisibleOtherwiseToGoneConverter.Instance, ChartOption.Grid);
            // This is a plain fluent binding of the whole view model, unlike the
            // nullify-on-dispose form used for the other panel-model bindings.
            bindingSet.Bind(HorizontalGridLines).For(v => v.PanelViewModel).To(vm => vm);
            bindingSet.BindOneWay(HorizontalGridLines, (v, value) => v.StrokeColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.GridStroke);
        }

        private void BindVerticalGridLines(MvxFluentBindingDescriptionSet<IndicatorPanelGridArea, IIndicatorPanelViewModel> bindingSet)
        {
            bindingSet.BindVisibility(VerticalGridLines, vm => vm.ChartOptionsViewModel.Options, HasFlagToVisibleOtherwiseToGoneConverter.Instance, ChartOption.Grid);
            // Zoom parameters from the chart context reach only the vertical lines; the horizontal
            // lines get no such binding here.
            bindingSet.BindOneWay(VerticalGridLines, (v, value) => v.ZoomParameters = value, vm => vm.ChartContextViewModel.ZoomParameters);
            bindingSet.BindOneWayNullifyOnDispose(VerticalGridLines, (v, value) => v.PanelViewModel = value, vm => vm);
            bindingSet.BindOneWay(VerticalGridLines, (v, value) => v.StrokeColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.GridStroke);
        }

        /// <summary>
        /// Each child view is looked up once on first use and then cached. A first access before
        /// the layout is inflated would cache nothing, and the lookup would simply run again next
        /// time.
        /// </summary>
        private IndicatorLinesView IndicatorLinesView => _indicatorLinesView ?? (_indicatorLinesView = FindViewById<IndicatorLinesView>(Resource.Id.IndicatorLines));
        private VerticalGridLines VerticalGridLines => _verticalGridLines ?? (_verticalGridLines = FindViewById<VerticalGridLines>(Resource.Id.VerticalGridLines));
        private HorizontalGridLines HorizontalGridLines => _horizontalGridLines ?? (_horizontalGridLines = FindViewById<HorizontalGridLines>(Resource.Id.HorizontalGridLines));
        private PeriodSeparators PeriodSeparators => _periodSeparators ?? (_periodSeparators = FindViewById<PeriodSeparators>(Resource.Id.PeriodSeparators));
        private PanelTitleListView PanelTitleListView => _panelTitleListView ?? (_panelTitleListView = FindViewById<PanelTitleListView>(Resource.Id.Titles));

        /// <summary>
        /// Explicit interface members forward the view's own context, touch event and current pixel
        /// size, so grid-area consumers can work without depending on the Android view type.
        /// </summary>
        Context IGridArea.Context => Context;
        event EventHandler<View.TouchEventArgs> IGridArea.Touch
        {
            add => Touch += value;
            remove => Touch -= value;
        }
        int Mobile.ViewModels.MvcAbstractions.IViewWithSize.Width => Width;
        int Mobile.ViewModels.MvcAbstractions.IViewWithSize.Height => Height;
    }
}
