/*
 * A favorite frame period entry in the frame period sheet. It carries its ChartFramePeriod through
 * the base interface, along with a title, a selected flag, a click command and the shared colors.
 */
using Common.Domain.ChartFrames;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IFavoriteChartFramePeriodViewModel : IViewModelWithChartFramePeriod, IChartFramePeriodViewModelBase, IViewModelWithRaisePropertyChanged
    {
        IMobileCommand ClickCommand { get; }
        string Title { get; }
        bool IsSelected { get; }
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
