/*
 * Holds MaxCount, set to ten, for recently used indicators.
 */
namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed
{
    public static class RecentlyUsedIndicatorsConstants
    {
        public const int MaxCount = 10;
    }
}
