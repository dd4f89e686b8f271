/*
 * Layered items control that creates one ChartEquidistantPriceChannelView for each channel view
 * model and hands it that view model as its DataContext.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels.Drawings.EquidistantPriceChannel;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.EquidistantPriceChannel
{
    public class ChartEquidistantPriceChannelCollectionView : LayeredItemsControl<IChartEquidistantPriceChannelViewModel>
    {
        public ChartEquidistantPriceChannelCollectionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Setting DataContext at creation gives the child the view model that its CreateBindings
        /// binds against.
        /// </summary>
        protected override View CreateViewByViewModel(IChartEquidistantPriceChannelViewModel viewModel) =>
            new ChartEquidistantPriceChannelView(Context) {DataContext = viewModel};
    }
}
