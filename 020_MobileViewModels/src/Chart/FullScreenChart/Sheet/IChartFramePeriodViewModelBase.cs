using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// A row of the time frame sheet: a favourite period or the footer.
    /// </summary>
    public interface IChartFramePeriodViewModelBase : INotifyPropertyChanged, IDisposable
    {
    }
}
