/*
 * One chart option with a name and a settable selected state.
 */
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartOptionViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        string Name { get; }
        bool IsSelected { get; set; }
    }
}
