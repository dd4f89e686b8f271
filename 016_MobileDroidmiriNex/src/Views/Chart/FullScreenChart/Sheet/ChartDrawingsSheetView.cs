/*
 * Builds the drawings sheet of the full-screen chart. It is a view inflated from the
 * ChartDrawingsSheetView layout, with seven tool icons that each run an Add…Command on
 * IChartDrawingsSheetViewModel and an Advanced row bound to the view model's Edit. CreateBindings
 * wires every click and colour, and every colour is read from
 * MainThreadChartColorsViewModel.Configuration. Localize sets the only text. Child views are
 * looked up by resource id each time their properties are read, so the layout must contain every
 * id used here.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// The Register attribute gives the class a Java-visible name, so Android can create it by that
    /// name, for example from a layout.
    /// </summary>
    [Register("ctrader.ChartDrawingsSheetView")]
    public sealed class ChartDrawingsSheetView : BindableConstraintView<ChartDrawingsSheetView, IChartDrawingsSheetViewModel>
    {
        public ChartDrawingsSheetView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Constructor used for inflation from XML; the attribute set passes the layout's
        /// attributes to the base class.
        /// </summary>
        public ChartDrawingsSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.High;

        /// <summary>
        /// Layout resource handed to the base class. Every Resource.Id looked up below must exist
        /// in it, because FindViewById returns null for a missing id and the binding would then
        /// target null.
        /// </summary>
        protected override int LayoutId => Resource.Layout.ChartDrawingsSheetView;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartDrawingsSheetView, IChartDrawingsSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The panel background, divider, Advanced label and arrow colours all follow the chart
            // colour configuration. Only the arrow tint is passed an explicit converter; the
            // background and text helpers are given none.
            bindingSet
                .BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
                .BindBackgroundToPclColor(DividerView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider)
                .BindTextColorToPclColor(AdvancedTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent)
                .BindImageTintFromColor(ArrowImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground, PclColorToAndroidColorConverter.Instance);

            // The seven drawing tools share one pattern. Each icon runs its matching Add…Command
            // through BindClickButIgnoreQuickClick and is tinted with the shared ToolsPanelTint,
            // so changing that one configuration value recolours all seven icons.
            bindingSet.BindClickButIgnoreQuickClick(HorizontalLineImageView, vm => vm.AddHorizontalLineCommand)
                      .BindImageTintFromColor(HorizontalLineImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);

            bindingSet.BindClickButIgnoreQuickClick(VerticalLineImageView, vm => vm.AddVerticalLineCommand)
                      .BindImageTintFromColor(VerticalLineImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);

            bindingSet.BindClickButIgnoreQuickClick(TrendLineImageView, vm => vm.AddTrendLineCommand)
                      .BindImageTintFromColor(TrendLineImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);

            bindingSet.BindClickButIgnoreQuickClick(RayImageView, vm => vm.AddRayCommand)
                      .BindImageTintFromColor(RayImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);

            bindingSet.BindClickButIgnoreQuickClick(FibonacciRetracementImageView, vm => vm.AddFibonacciRetracementCommand)
                      .BindImageTintFromColor(FibonacciRetracementImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);

            bindingSet.BindClickButIgnoreQuickClick(EquidistantPriceChannelImageView, vm => vm.AddEquidistantPriceChannelCommand)
                      .BindImageTintFromColor(EquidistantPriceChannelImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);

            bindingSet.BindClickButIgnoreQuickClick(RectangleImageView, vm => vm.AddRectangleCommand)
                      .BindImageTintFromColor(RectangleImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);

            // The Advanced action differs from the tool icons. It uses plain BindClick, targets a
            // separate clickable area rather than AdvancedTextView, and binds to Edit instead of a
            // Command-named member.
            bindingSet.BindClick(AdvancedTextClickableArea, vm => vm.Edit);
        }

        protected override void Localize()
        {
            base.Localize();

            // The label is assigned rather than bound, so it changes only when Localize runs
            // again.
            AdvancedTextView.Text = MobileStrings.Advanced;
        }

        /// <summary>
        /// Each accessor searches the view tree every time it is read; nothing is cached.
        /// </summary>
        private ImageView HorizontalLineImageView => FindViewById<ImageView>(Resource.Id.HorizontalLineImageView);

        private ImageView VerticalLineImageView => FindViewById<ImageView>(Resource.Id.VerticalLineImageView);

        private ImageView TrendLineImageView => FindViewById<ImageView>(Resource.Id.TrendLineImageView);

        private ImageView RayImageView => FindViewById<ImageView>(Resource.Id.RayImageView);

        private ImageView FibonacciRetracementImageView => FindViewById<ImageView>(Resource.Id.FibonacciRetracementImageView);

        private ImageView EquidistantPriceChannelImageView => FindViewById<ImageView>(Resource.Id.EquidistantPriceChannelImageView);

        private ImageView RectangleImageView => FindViewById<ImageView>(Resource.Id.RectangleImageView);

        private View DividerView => FindViewById<View>(Resource.Id.DividerView);

        private TextView AdvancedTextView => FindViewById<TextView>(Resource.Id.AdvancedTextView);

        private View AdvancedTextClickableArea => FindViewById<View>(Resource.Id.AdvancedTextClickableArea);

        private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.ArrowImageView);
    }
}
