/*
 * Shows the tools strip for a selected chart order, with one button to edit and one to cancel.
 * Both run commands on IChartOrderToolsPanelViewModel, take the theme's ToolsPanelTint, and follow
 * the same layout-and-binding pattern as the other chart tools panels.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using System.Diagnostics.CodeAnalysis;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated design code")]
    [Register("mirinex.ChartOrderToolsPanelView")]
    public class ChartOrderToolsPanelView : BindableView<ChartOrderToolsPanelView, IChartOrderToolsPanelViewModel>
    {
        public ChartOrderToolsPanelView(Context context)
            : base(context)
        {
        }

        public ChartOrderToolsPanelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Normal;

        protected override int LayoutId => Resource.Layout.view_chart_order_tools_panel;

        #region Bindings

        /// <summary>
        /// Only two bindings are added to the base ones; the panel has no labels or visibility
        /// rules of its own.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartOrderToolsPanelView, IChartOrderToolsPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Edit and cancel both use the quick-click-ignoring binding, as the crosshair panel's
            // turn-off button does, rather than plain BindClick.
            bindingSet.BindClickButIgnoreQuickClick(EditOrderImageView, vm => vm.EditCommand).BindImageTintFromColor(EditOrderImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint,
                                                                                                                     PclColorToAndroidColorConverter.Instance);

            bindingSet.BindClickButIgnoreQuickClick(CancelOrderImageView, vm => vm.CancelCommand).BindImageTintFromColor(CancelOrderImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint,
                                                                                                                         PclColorToAndroidColorConverter.Instance);
        }

        #endregion

        #region Sub-Views

        /// <summary>
        /// Ids must match the order tools layout; each access repeats the lookup.
        /// </summary>
        private ImageView EditOrderImageView => FindViewById<ImageView>(Resource.Id.EditOrderImageView);

        private ImageView CancelOrderImageView => FindViewById<ImageView>(Resource.Id.CancelOrderImageView);

        #endregion //Sub-Views
    }
}
