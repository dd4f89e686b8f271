/*
 * Default ROI chart periods: one month for the plain chart and one year for the chart with axes.
 */
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    public static class RoiChartConstants
    {
        public static StrategyRoiPeriod DefaultRoiChartStatisticPeriod => StrategyRoiPeriod.OneMonth;
        public static StrategyRoiPeriod DefaultExtendedRoiChartStatisticPeriod => StrategyRoiPeriod.OneYear;
    }
}
