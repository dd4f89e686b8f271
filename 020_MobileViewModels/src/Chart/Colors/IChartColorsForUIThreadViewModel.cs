/*
 * Property-change notifying, disposable holder of a chart color configuration for the UI thread.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Colors
{
    public interface IChartColorsForUIThreadViewModel : INotifyPropertyChanged, IDisposable
    {
        IChartColorConfiguration Configuration { get; }
    }
}
