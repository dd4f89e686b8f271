/*
 * Creates the item view model for one chart option with new, passing through the option, the chart
 * context and the colours; the factory keeps no state of its own.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    [Export(InstanceKind.Single, typeof(IOptionsSheetItemViewModelFactory))]
    public sealed class OptionsSheetItemViewModelFactory : IOptionsSheetItemViewModelFactory
    {
        public IChartOptionSheetItemViewModel Create(ChartOption chartOption,
                                                     IThreadSafeChartContext threadSafeChartContext,
                                                     IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            return new ChartOptionsSheetItemViewModel(chartOption, threadSafeChartContext, mainThreadChartColorsViewModel);
        }

    }
}
