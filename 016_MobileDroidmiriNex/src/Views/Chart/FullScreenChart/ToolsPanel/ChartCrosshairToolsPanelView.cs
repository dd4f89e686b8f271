/*
 * Shows the chart's crosshair tools strip. It lets the user switch distance measuring on or off,
 * shows the measured period and price distance, and offers a button that turns the crosshair off.
 * All behaviour comes from bindings to IChartCrosshairToolsPanelViewModel. The base class supplies
 * the layout named by LayoutId, and the bindings in CreateBindings reach its controls through the
 * lookup properties at the end.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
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
    /// <summary>
    /// Sealed, so the bindings and sub-view lookups below are the whole of this panel's behaviour
    /// on top of BindableView.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated design code")]
    [Register("mirinex.ChartCrosshairToolsPanelView")]
    public sealed class ChartCrosshairToolsPanelView : BindableView<ChartCrosshairToolsPanelView, IChartCrosshairToolsPanelViewModel>
    {
        /// <summary>
        /// The context-only constructor serves creation from code; the one taking an attribute set
        /// is the one Android calls when the view is inflated from XML under its registered name.
        /// </summary>
        public ChartCrosshairToolsPanelView(Context context)
            : base(context)
        {
        }

        public ChartCrosshairToolsPanelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Normal priority, the same value the other tools panels here use.
        /// </summary>
        public override InflatePriority InflatePriority => InflatePriority.Normal;

        protected override int LayoutId => Resource.Layout.view_chart_crosshair_tools_panel;

        #region Bindings

        /// <summary>
        /// The base bindings run first and are kept; the ones added here only add to them.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet
                <ChartCrosshairToolsPanelView, IChartCrosshairToolsPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The on and off images are bound to the same IsDistanceMeasureActive flag, inverted
            // for the on image and direct for the off image. They therefore act as one toggle:
            // while measuring is off the on button shows, and while it is on the off button shows.
            bindingSet.BindClick(DistanceMeasureOnImageView, vm => vm.TurnOnDistanceMeasureCommand).BindInvertedVisibility(DistanceMeasureOnImageView, vm => vm.IsDistanceMeasureActive)
                      .BindImageTintFromColor(DistanceMeasureOnImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.DistanceMeasureOnImageTint, PclColorToAndroidColorConverter.Instance);

            bindingSet.BindClick(DistanceMeasureOffImageView, vm => vm.TurnOffDistanceMeasureCommand).BindVisibility(DistanceMeasureOffImageView, vm => vm.IsDistanceMeasureActive)
                      .BindImageTintFromColor(DistanceMeasureOffImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.DistanceMeasureOffImageTint, PclColorToAndroidColorConverter.Instance);

            // Both distance labels share the off image's visibility flag, so they appear only
            // while measuring is active, and both take the panel's general ToolsPanelTint.
            bindingSet.BindText(DistanceMeasureTimeFrameLabel, vm => vm.PeriodDistanceString).BindVisibility(DistanceMeasureTimeFrameLabel, vm => vm.IsDistanceMeasureActive)
                      .BindTextColor(DistanceMeasureTimeFrameLabel, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);

            bindingSet.BindText(DistanceMeasurePriceLabel, vm => vm.PipsOrPointsString).BindVisibility(DistanceMeasurePriceLabel, vm => vm.IsDistanceMeasureActive)
                      .BindTextColor(DistanceMeasurePriceLabel, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);

            // Turning the crosshair off uses the quick-click-ignoring variant, unlike the plain
            // BindClick on the measure toggles.
            bindingSet.BindClickButIgnoreQuickClick(CrosshairOffImageView, vm => vm.TurnOffCommand);

            // The background is bound on the panel itself, so the whole strip follows the theme's
            // ToolsPanelBackground.
            bindingSet.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelBackground);
        }

        #endregion

        #region Sub-Views

        /// <summary>
        /// Each of these properties repeats the FindViewById lookup on every access, with no
        /// caching, and resolves ids within this view's hierarchy.
        /// </summary>
        private ImageView DistanceMeasureOnImageView => FindViewById<ImageView>(Resource.Id.DistanceMeasureOnImageView);

        private ImageView DistanceMeasureOffImageView => FindViewById<ImageView>(Resource.Id.DistanceMeasureOffImageView);

        private TextView DistanceMeasurePriceLabel => FindViewById<TextView>(Resource.Id.DistanceMeasurePriceLabel);

        private TextView DistanceMeasureTimeFrameLabel => FindViewById<TextView>(Resource.Id.DistanceMeasureTimeFrameLabel);

        private ImageView CrosshairOffImageView => FindViewById<ImageView>(Resource.Id.CrosshairOffImageView);

        #endregion //Sub-Views
    }
}
