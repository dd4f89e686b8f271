/*
 * Builds the position tools panel of the full-screen chart. It has four icons, and each one runs
 * one command of IChartPositionToolsPanelViewModel when tapped: edit, double, reverse or close.
 * CreateBindings chains a click binding and a ToolsPanelTint colour binding for every icon. The
 * icons are found by resource id in the ChartPositionToolsPanelView layout each time they are
 * read.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using MvvmCross.Binding.BindingContext;
using ImageView = Android.Widget.ImageView;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// Java-visible name used when Android creates the view by name, for example from a layout.
    /// </summary>
    [Register("ctrader.ChartPositionToolsPanelView")]
    public sealed class ChartPositionToolsPanelView : BindableView<ChartPositionToolsPanelView, IChartPositionToolsPanelViewModel>
    {
        public ChartPositionToolsPanelView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Constructor used for XML inflation; it forwards the layout's attributes to the base
        /// class.
        /// </summary>
        public ChartPositionToolsPanelView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.High;

        protected override int LayoutId => Resource.Layout.ChartPositionToolsPanelView;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartPositionToolsPanelView, IChartPositionToolsPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each line pairs one icon with its command through BindClickButIgnoreQuickClick and
            // tints it with the shared ToolsPanelTint, converted by
            // PclColorToAndroidColorConverter.Instance. Changing that one configuration value
            // recolours all four icons.
            bindingSet.BindClickButIgnoreQuickClick(EditPositionImageView, vm => vm.EditCommand).BindImageTintFromColor(EditPositionImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);
            bindingSet.BindClickButIgnoreQuickClick(DoublePositionImageView, vm => vm.DoubleCommand).BindImageTintFromColor(DoublePositionImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);
            bindingSet.BindClickButIgnoreQuickClick(ReversePositionImageView, vm => vm.ReverseCommand).BindImageTintFromColor(ReversePositionImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);
            bindingSet.BindClickButIgnoreQuickClick(ClosePositionImageView, vm => vm.CloseCommand).BindImageTintFromColor(ClosePositionImageView, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint, PclColorToAndroidColorConverter.Instance);
        }

        /// <summary>
        /// Searched again on every read. If the layout lacks the id, FindViewById returns null and
        /// the bindings above get a null target.
        /// </summary>
        private ImageView EditPositionImageView => FindViewById<ImageView>(Resource.Id.EditPositionImageView);

        private ImageView DoublePositionImageView => FindViewById<ImageView>(Resource.Id.DoublePositionImageView);

        private ImageView ReversePositionImageView => FindViewById<ImageView>(Resource.Id.ReversePositionImageView);

        private ImageView ClosePositionImageView => FindViewById<ImageView>(Resource.Id.ClosePositionImageView);
    }
}
