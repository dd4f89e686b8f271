/*
 * Finds the lowest and highest values of all indicator lines in a panel across the visible bar
 * range, so the panel can be scaled vertically.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Services
{
    [Export(InstanceKind.Single, "Chart", typeof(IIndicatorPanelMinMaxProvider))]
    public class IndicatorPanelMinMaxProvider : IIndicatorPanelMinMaxProvider
    {
        public MinMax? TryToCalculate(IIndicatorPanelViewModel panelViewModel)
        {
            double minValue = double.MaxValue;
            double maxValue = double.MinValue;
            var domainHasAnyValues = false;
            var viewPort = panelViewModel.PanelContext.ChartContext.ViewPort;
            foreach (var indicatorLineViewModel in panelViewModel.IndicatorLineCollectionViewModel.IndicatorLines)
            {
                // Both ends of the range are included, from the first visible bar through
                // MaxVisibleIndex.
                for (var index = viewPort.XCoordinate.Index; index <= viewPort.MaxVisibleIndex; index++)
                {
                    var value = indicatorLineViewModel.DataSeries[index];
                    // NaN marks a bar with no value and is skipped. Lines [2, NaN, 7] and [4] give
                    // a minimum of 2 and a maximum of 7.
                    if (!double.IsNaN(value))
                    {
                        minValue = (minValue < value) ? minValue : value;
                        maxValue = (maxValue > value) ? maxValue : value;
                        domainHasAnyValues = true;
                    }
                }
            }

            // Null when there are no lines or every visible value was NaN.
            if (!domainHasAnyValues)
            {
                return null;
            }

            return new MinMax(minValue, maxValue);
        }
    }
}
