/*
 * Periods a spark chart can cover: hour, day or week.
 */
namespace Mobile.ViewModels.Settings
{
    public enum SparkChartPeriod
    {
        Hour,
        Day,
        Week
    }
}
