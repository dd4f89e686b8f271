/*
 * Builds a log prefix for a chart panel from the chart size text, a space, and then IndicatorPanel
 * for indicator panels or MainPanel for any other panel.
 */
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Extensions
{
    public static class PanelViewModelExtensions
    {
        public static string GetPrefixForLogs(this IPanelViewModel panelViewModel)
        {
            var viewSize = panelViewModel.ChartContext.ChartSize.ToString();
            var panelTypeString = panelViewModel is IIndicatorPanelViewModel
                ? "IndicatorPanel"
                : "MainPanel";

            return viewSize + " " + panelTypeString;
        }
    }
}
