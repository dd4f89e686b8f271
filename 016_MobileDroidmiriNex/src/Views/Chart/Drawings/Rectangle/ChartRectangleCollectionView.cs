/*
 * Layered items control that creates one ChartRectangleView for each rectangle view model, with
 * that view model set as the child's DataContext.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels.Drawings.Rectangle;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Rectangle
{
    public class ChartRectangleCollectionView : LayeredItemsControl<IChartRectangleViewModel>
    {
        public ChartRectangleCollectionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
        /// <summary>
        /// The child's bindings are attached to the view model supplied here.
        /// </summary>
        protected override View CreateViewByViewModel(IChartRectangleViewModel viewModel) =>
            new ChartRectangleView(Context) {DataContext = viewModel};
    }
}
