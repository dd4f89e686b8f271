/*
 * Builds one recently used entry of the indicator sheet from metadata and a symbol name. The chart
 * context and the main-thread colors object are passed in, so a caller can give one colors
 * instance to every entry.
 */
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    public interface IIndicatorSheetItemViewModelFactory
    {
        IChartRecentlyUsedIndicatorViewModel CreateItemViewModel(IndicatorMetadata metadata,
                                                                 string symbolName,
                                                                 IThreadSafeChartContext threadSafeChartContext,
                                                                 IMainThreadChartColorsViewModel mainThreadChartColorsViewModel);
    }
}
