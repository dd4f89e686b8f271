/*
 * Shows horizontal-line view models as layered child views, turning each item into a
 * ChartHorizontalLineView whose DataContext is that item so the child's own bindings drive its
 * drawing.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels.Drawings.HorizontalLine;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.HorizontalLine
{
    public class ChartHorizontalLineCollectionView : LayeredItemsControl<IChartHorizontalLineViewModel>
    {
        public ChartHorizontalLineCollectionView(Context context, IAttributeSet attrs) : base(context, attrs)
        { }
        
        protected override View CreateViewByViewModel(IChartHorizontalLineViewModel viewModel)
        {
            return new ChartHorizontalLineView(Context)
            {
                DataContext = viewModel,
            };
        }
    }
}
