/*
 * Hosts the chart panels view and an invalid-data warning. Prebind assigns the main panel and
 * indicator collection to the panels view directly, and CreateBindings binds the same values one
 * way. The warning's visibility, background and text colour follow the view model's error flag and
 * colour configuration. A SizeController exists only while the data context is an initialized view
 * model. It is rebuilt on each context change and disposed on detach. OnSizeChanged raises
 * SizeChanged after the base handling.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Panels;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.MvcAbstractions;
using MvvmCross.Binding.BindingContext;
using FromClassToBase = Mobile.ViewModels.Collections.ObservableCollectionWithAsserts<Mobile.ViewModels.Chart.Panels.Indicators.IIndicatorPanelViewModel>;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public class ChartView : ChartViewWithInnerControllers<ChartView, IChartViewModel>, IViewWithSize
    {
        /// <summary>
        /// Null whenever the current view model is missing or uninitialized, which is why disposal
        /// uses a null-conditional call.
        /// </summary>
        private SizeController _sizeController;

        public ChartView(Context context) : base(context) { }
        public ChartView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected override int LayoutId => Resource.Layout.ctrader_view_chart;

        private ChartPanelsView ChartPanelsView => FindViewById<ChartPanelsView>(Resource.Id.chartPanelsView);
        private TextView InvalidDataTextView => FindViewById<TextView>(Resource.Id.textViewInvalidData);
        private LinearLayout InvalidDataWarning => FindViewById<LinearLayout>(Resource.Id.chartInvalidDataWarning);

        /// <summary>
        /// Exposes the Android view's current pixel size through the interface.
        /// </summary>
        int IViewWithSize.Width => Width;
        int IViewWithSize.Height => Height;

        /// <summary>
        /// Sets the panels' models straight from the view model, the same values that
        /// CreateBindings later binds; it always returns true.
        /// </summary>
        public override bool Prebind(IChartViewModel viewModel)
        {
            base.Prebind(viewModel);

            ChartPanelsView.MainPanelViewModel = viewModel.PanelsCollectionViewModel.MainPanelViewModel;
            ChartPanelsView.Indicators = viewModel.PanelsCollectionViewModel.IndicatorPanels;

            return true;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartView, IChartViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindOneWayNullifyOnDispose<ChartView, IChartViewModel, ChartPanelsView, IMainPanelViewModel>(ChartPanelsView, (v, value) => v.MainPanelViewModel = value, vm => vm.PanelsCollectionViewModel.MainPanelViewModel);
            // FromClassToBase is the alias for the observable indicator panel collection, so the
            // generic argument can be named.
            bindingSet.BindOneWayNullifyOnDispose<ChartView, IChartViewModel, ChartPanelsView, FromClassToBase>(ChartPanelsView, (v, value) => v.Indicators = value, vm => vm.PanelsCollectionViewModel.IndicatorPanels);
            bindingSet.BindVisibility(InvalidDataWarning, vm => vm.HasInvalidDataError);
            bindingSet.BindBackgroundToPclColor(InvalidDataWarning, vm => vm.ColorsViewModel.Configuration.Background);
            bindingSet.BindTextColor(InvalidDataTextView, vm => vm.ColorsViewModel.Configuration.InvalidDataWarningTextColor, Converters.PclColorToAndroidColorConverter.Instance);
        }

        public event Action SizeChanged;

        /// <summary>
        /// The base handler already disposes the controllers before its own base call, so this
        /// second call finds _sizeController null and does nothing.
        /// </summary>
        protected override void OnLayoutDetachedFromWindow()
        {
            base.OnLayoutDetachedFromWindow();
            DisposeControllersIfNeeded();
        }
        
        /// <summary>
        /// Returns without a controller for a null or uninitialized view model; the next
        /// data-context change runs this again.
        /// </summary>
        protected override void CreateControllersIfPossible(IChartViewModel newViewModel)
        {
            if (newViewModel == null || !newViewModel.Initialized)
                return;
            
            _sizeController = new SizeController(this, newViewModel.SizeProvider);
        }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);
            // Raised after the base call, by which time Width and Height already hold the new
            // size.
            SizeChanged.Raise();
        }

        /// <summary>
        /// Clearing the field makes repeated calls, such as the two made on detach, do nothing.
        /// </summary>
        protected override void DisposeControllersIfNeeded()
        {
            _sizeController?.Dispose();
            _sizeController = null;
        }

        protected override void Localize()
        {
            base.Localize();
            InvalidDataTextView.Text = Mobile.LocalizedStrings.MobileStrings.ChartViewModel_InvalidChartDataMessage;
        }
    }
}
