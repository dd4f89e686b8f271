using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartFramePeriodItemComparer : IComparer<IChartFramePeriodViewModelBase>
    {
    }
}
