/*
 * A custom tool-panel view for the full-screen chart that inflates its own layout and hosts four
 * child tool panels (main, position, order and crosshair), each bound to the matching
 * sub-viewmodel. The selected panel travels one way from the viewmodel into the SelectedToolsPanel
 * setter, which passes it to the UpdateVisibilityOfChildViewModels extension. The background
 * colour follows the tools-panel colour in the chart colour configuration.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart
{
    /// <summary>
    /// Register exposes the class to Java under this name, which lets layout XML refer to it.
    /// </summary>
    [Register("ctrader.ChartToolsPanelView")]
    public class ChartToolsPanelView
        : BindableView<ChartToolsPanelView, IChartToolsPanelViewModel>
    {

        #region Ctor

        public ChartToolsPanelView(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Android uses this constructor when the view is inflated from XML with attributes.
        /// </summary>
        public ChartToolsPanelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }
        #endregion

        /// <summary>
        /// The child panel lookups below depend on the ids defined in this layout.
        /// </summary>
        protected override int LayoutId => Resource.Layout.view_chart_tools_panel;

        #region IBindableView

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartToolsPanelView, IChartToolsPanelViewModel> bindingSet)
        {
            // Calling the base first keeps any bindings it sets up before the child contexts are
            // added.
            base.CreateBindings(bindingSet);

            // Each child view gets its own data context, so its own bindings resolve against the
            // sub-viewmodel and not against this panel's viewmodel.
            bindingSet.BindDataContext(ChartMainToolsPanelView, vm => vm.ChartMainToolsPanelViewModel)
                       .BindDataContext(ChartPositionToolsPanelView, vm => vm.ChartPositionToolsPanelViewModel)
                       .BindDataContext(ChartOrderToolsPanelView, vm => vm.ChartOrderToolsPanelViewModel)
                       .BindDataContext(ChartCrosshairToolsPanelView, vm => vm.ChartCrosshairToolsPanelViewModel);

            // This binding is one way, so changes made through the setter never flow back to the
            // viewmodel.
            bindingSet.BindOneWay(this, (v, value) => v.SelectedToolsPanel = value, vm => vm.SelectedToolsPanel);
            bindingSet.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelBackground);
        }
        #endregion

        #region Properties

        [UsedImplicitly]
        public SelectedToolsPanel SelectedToolsPanel
        {
            get { return _selectedToolsPanel; }
            set
            {
                // Repeated pushes of the same value return early and skip the visibility update.
                if (_selectedToolsPanel == value)
                    return;

                _selectedToolsPanel = value;

                this.UpdateVisibilityOfChildViewModels(value);
            }
        }

        public ChartMainToolsPanelView ChartMainToolsPanelView
        {
            // Each access runs a fresh FindViewById lookup, and the result is null if the inflated
            // layout lacks the id.
            get { return FindViewById<ChartMainToolsPanelView>(Resource.Id.chart_main_tools_panel); }
        }

        public ChartOrderToolsPanelView ChartOrderToolsPanelView
        {
            get { return FindViewById<ChartOrderToolsPanelView>(Resource.Id.chart_order_tools_panel); }
        }

        public ChartPositionToolsPanelView ChartPositionToolsPanelView
        {
            get { return FindViewById<ChartPositionToolsPanelView>(Resource.Id.chart_position_tools_panel); }
        }

        public ChartCrosshairToolsPanelView ChartCrosshairToolsPanelView
        {
            get { return FindViewById<ChartCrosshairToolsPanelView>(Resource.Id.chart_crosshair_tools_panel); }
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Holds the enum's default value until the first binding update arrives.
        /// </summary>
        private SelectedToolsPanel _selectedToolsPanel;
        #endregion
    }
}
