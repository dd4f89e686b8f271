/*
 * Indicator list item that also carries main-thread chart colors, typed as the recently used
 * entries of the indicator sheet.
 */
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IChartRecentlyUsedIndicatorViewModel : IIndicatorItemViewModelBase
    {
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
