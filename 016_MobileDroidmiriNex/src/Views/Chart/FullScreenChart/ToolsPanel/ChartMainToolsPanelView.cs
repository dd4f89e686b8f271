/*
 * Shows the full-screen chart's main toolbar. It has buttons for frame period, plot type,
 * indicators, orders, drawings, crosshair and settings, plus two divider lines. Each button sends
 * a short tap and a long tap to separate commands on IChartMainToolsPanelViewModel. Most buttons
 * are tinted from the theme configuration together with the view model's SelectedSheet, so the
 * button of the open sheet can stand out. The crosshair button takes a fixed tint instead.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using System.Diagnostics.CodeAnalysis;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// Unlike the crosshair panel this class is not sealed, so a subclass could override
    /// CreateBindings or the layout.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated design code")]
    [Register("mirinex.ChartMainToolsPanelView")]
    public class ChartMainToolsPanelView : BindableView<ChartMainToolsPanelView, IChartMainToolsPanelViewModel>
    {
        public ChartMainToolsPanelView(Context context)
            : base(context)
        {
        }

        public ChartMainToolsPanelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Normal;

        /// <summary>
        /// The layout must contain every id looked up below, or those lookups yield nothing to
        /// bind.
        /// </summary>
        protected override int LayoutId => Resource.Layout.view_chart_main_tools_panel;

        #region Bindings

        /// <summary>
        /// Every binding is declared once on the set passed in, after the base bindings.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartMainToolsPanelView, IChartMainToolsPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The period text comes from ChartFramePeriod through a converter to a string. Its
            // colour depends on both the theme and whether SelectedSheet equals the
            // ChartFramePeriod sheet, given here as an int.
            bindingSet.BindText(ChartFramePeriodTextView, vm => vm.ChartFramePeriod, ChartFramePeriodToStringConverter.Instance)
                .BindClick(ChartFramePeriodTextView, vm => vm.ChartFramePeriodShortTapCommand).BindLongClick(ChartFramePeriodTextView, vm => vm.ChartFramePeriodLongTapCommand)
                .BindTextColorForThemeAndIsSelected(ChartFramePeriodTextView, (int) SelectedSheet.ChartFramePeriod, vm => vm.MainThreadChartColorsViewModel.Configuration, vm => vm.SelectedSheet);

            // The plot-type icon itself changes: ChartPlotType is mapped to a drawable id by a
            // converter, while the tint follows the same theme-and-selection rule keyed on
            // SelectedSheet.ChartPlotType.
            bindingSet.BindClick(PlotTypeImageView, vm => vm.PlotTypeShortTapCommand).BindLongClick(PlotTypeImageView, vm => vm.PlotTypeLongTapCommand).
                       BindDrawableId(PlotTypeImageView, vm => vm.ChartPlotType, ChartPlotTypeToDrawableIdConverter.Instance).BindImageTint(PlotTypeImageView, (int) SelectedSheet.ChartPlotType,
                                                                                                                                vm => vm.MainThreadChartColorsViewModel.Configuration,
                                                                                                                                vm => vm.SelectedSheet);

            // Each selection-tinted button passes its own SelectedSheet member, cast to int, as
            // the value that SelectedSheet is compared with. A button with a wrong member would
            // light up for another sheet.
            bindingSet.BindClick(IndicatorImageView, vm => vm.IndicatorShortTapCommand).BindLongClick(IndicatorImageView, vm => vm.IndicatorLongTapCommand).
                       BindImageTint(IndicatorImageView, (int) SelectedSheet.Indicators, vm => vm.MainThreadChartColorsViewModel.Configuration, vm => vm.SelectedSheet);

            // Both dividers share the theme's SheetPanelDivider colour; they have no tap or
            // selection bindings.
            bindingSet.BindBackgroundToPclColor(Divider1, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);

            bindingSet.BindClick(OrderImageView, vm => vm.OrderShortTapCommand).BindLongClick(OrderImageView, vm => vm.OrderLongTapCommand).
                       BindImageTint(OrderImageView, (int) SelectedSheet.QuickTrade, vm => vm.MainThreadChartColorsViewModel.Configuration, vm => vm.SelectedSheet);

            bindingSet.BindBackgroundToPclColor(Divider2, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);

            bindingSet.BindClick(DrawingImageView, vm => vm.DrawingShortTapCommand).BindLongClick(DrawingImageView, vm => vm.DrawingLongTapCommand).
                       BindImageTint(DrawingImageView, (int) SelectedSheet.Drawings, vm => vm.MainThreadChartColorsViewModel.Configuration, vm => vm.SelectedSheet);

            // The crosshair button is the only one tinted with a plain ToolsPanelTint colour
            // instead of the selection-aware tint, so its look does not change with SelectedSheet.
            bindingSet.BindClick(CrosshairImageView, vm => vm.CrosshairShortTapCommand).BindLongClick(CrosshairImageView, vm => vm.CrosshairLongTapCommand).
                       BindImageTintFromColor(CrosshairImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);

            // The settings button is keyed on SelectedSheet.Options, so it lights up when the
            // options sheet is the selected one.
            bindingSet.BindClick(SettingsImageView, vm => vm.SettingsShortTapCommand).BindLongClick(SettingsImageView, vm => vm.SettingsLongTapCommand).
                       BindImageTint(SettingsImageView, (int) SelectedSheet.Options, vm => vm.MainThreadChartColorsViewModel.Configuration, vm => vm.SelectedSheet);
        }

        #endregion

        #region Sub-Views

        /// <summary>
        /// These lookups run again on every access and are used only while the bindings are being
        /// created.
        /// </summary>
        private TextView ChartFramePeriodTextView => FindViewById<TextView>(Resource.Id.ChartFramePeriodTextView);

        private ImageView PlotTypeImageView => FindViewById<ImageView>(Resource.Id.PlotTypeImageView);

        private ImageView IndicatorImageView => FindViewById<ImageView>(Resource.Id.IndicatorImageView);

        private ImageView OrderImageView => FindViewById<ImageView>(Resource.Id.OrderImageView);

        private ImageView DrawingImageView => FindViewById<ImageView>(Resource.Id.DrawingImageView);

        private ImageView CrosshairImageView => FindViewById<ImageView>(Resource.Id.CrosshairImageView);

        private ImageView SettingsImageView => FindViewById<ImageView>(Resource.Id.SettingsImageView);

        private View Divider1 => FindViewById<View>(Resource.Id.Divider1);

        private View Divider2 => FindViewById<View>(Resource.Id.Divider2);

        #endregion //Sub-Views
    }
}
