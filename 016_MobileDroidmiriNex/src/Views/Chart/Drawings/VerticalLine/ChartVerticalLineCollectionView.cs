/*
 * Builds one ChartVerticalLineView per vertical-line view model, giving it the item as DataContext
 * along with the collection's ShowXAxisLabelForVerticalLine setting.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels.Drawings.VerticalLine;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.VerticalLine
{
    public class ChartVerticalLineCollectionView : LayeredItemsControl<IChartVerticalLineViewModel>
    {
        public ChartVerticalLineCollectionView(Context context, IAttributeSet attrs) : base(context, attrs)
        { }

        public bool ShowXAxisLabelForVerticalLine { get; set; }

        protected override View CreateViewByViewModel(IChartVerticalLineViewModel viewModel)
        {
            // The label flag is copied only when a child is created, so changing
            // ShowXAxisLabelForVerticalLine later leaves existing children as they were.
            return new ChartVerticalLineView(Context)
            {
                ShowXAxisLabel = ShowXAxisLabelForVerticalLine,
                DataContext = viewModel,
            };
        }
    }
}
