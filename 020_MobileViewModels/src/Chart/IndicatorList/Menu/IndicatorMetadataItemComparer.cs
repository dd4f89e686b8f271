/*
 * Sorts chart indicator items by TimeStamp, largest first.
 */
using Common.ViewModels.Collections.Sorting;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    public sealed class IndicatorMetadataItemComparer : IItemsComparer<IChartRecentlyUsedIndicatorViewModel>
    {
        public int Compare(IChartRecentlyUsedIndicatorViewModel x, IChartRecentlyUsedIndicatorViewModel y)
        {
            // The arguments are swapped: for x at 10 and y at 20 the result is positive, so y
            // sorts before x.
            return y.TimeStamp.CompareTo(x.TimeStamp);
        }
    }
}
