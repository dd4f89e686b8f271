using Common.ViewModels.Collections.Sorting;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Orders the rows of the time frame sheet.
    /// </summary>
    public interface IChartFramePeriodItemComparer : IItemsComparer<IChartFramePeriodViewModelBase>
    {
    }
}
