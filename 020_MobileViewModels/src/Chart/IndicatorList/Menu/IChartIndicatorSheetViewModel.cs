/*
 * Indicator sheet contract: recently used indicators with a visibility flag, search and edit
 * commands, and shared main-thread chart colors. The symbol name arrives through Initialize,
 * because the factory's Create takes only a chart context.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    public interface IChartIndicatorSheetViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        UIThreadCollection<IChartRecentlyUsedIndicatorViewModel> RecentlyUsedIndicators { get; }
        IMobileCommand Search { get; }
        IMobileCommand Edit { get; }
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
        bool IsRecentlyUsedIndicatorsVisible { get; }
        void Initialize(string symbolName);
    }
}
