/*
 * Inflates the channel layout for one channel view model and binds the canvas view inside it to
 * that view model. The bound values are the shared aura color, the lines, the selection state and
 * the markers. This drawing uses no inner controllers, so both controller overrides are left
 * empty.
 */
using Android.Content;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Panels.Drawings.EquidistantPriceChannel;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.EquidistantPriceChannel
{
    public class ChartEquidistantPriceChannelView : ChartViewWithInnerControllers<ChartEquidistantPriceChannelView, IChartEquidistantPriceChannelViewModel>
    {
        public ChartEquidistantPriceChannelView(Context context) : base(context)
        {
        }

        protected override int LayoutId => Resource.Layout.ChartEquidistantPriceChannelView;

        /// <summary>
        /// Looked up by id on every access rather than cached; the layout must contain a
        /// ChartEquidistantPriceChannelCanvasView with id channelLineView.
        /// </summary>
        private ChartEquidistantPriceChannelCanvasView EquidistantPriceChannelView => FindViewById<ChartEquidistantPriceChannelCanvasView>(Resource.Id.channelLineView);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartEquidistantPriceChannelView, IChartEquidistantPriceChannelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The aura color comes from the shared colors configuration, not from the channel view
            // model's own data.
            bindingSet.BindPclColor(EquidistantPriceChannelView, v => v.AuraColor, vm => vm.ColorsViewModel.Configuration.DrawingAura);
            bindingSet.BindProperty(EquidistantPriceChannelView, v => v.Lines, vm => vm.Lines);
            bindingSet.BindProperty(EquidistantPriceChannelView, v => v.IsSelected, vm => vm.IsSelected);
            // Until this Markers binding delivers a non-null collection, the canvas OnDraw returns
            // early and the bound lines stay undrawn.
            bindingSet.BindProperty(EquidistantPriceChannelView, v => v.Markers, vm => vm.Markers);
        }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);
        }

        protected override void CreateControllersIfPossible(IChartEquidistantPriceChannelViewModel newViewModel)
        {
        }

        protected override void DisposeControllersIfNeeded()
        {
        }
    }
}
