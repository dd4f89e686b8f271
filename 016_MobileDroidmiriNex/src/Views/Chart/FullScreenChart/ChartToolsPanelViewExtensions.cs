/*
 * Extension methods that switch ChartToolsPanelView between its main, order, position and
 * crosshair panels for a SelectedToolsPanel value. The selected panel is passed to InflateOnDemand
 * first, then exactly one panel is made visible.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart
{
    public static class ChartToolsPanelViewExtensions
    {
        /// <summary>
        /// InflateOnDemand runs before the null check, so the selected panel gets it even when the
        /// visibility update is then skipped because another panel is null. For Order, only
        /// ChartOrderToolsPanelView ends up visible.
        /// </summary>
        public static void UpdateVisibilityOfChildViewModels(
            this ChartToolsPanelView self, SelectedToolsPanel value)
        {
            self.GetViewByKind(value)?.InflateOnDemand();

            if (self.ChartMainToolsPanelView == null || self.ChartOrderToolsPanelView == null ||
                self.ChartPositionToolsPanelView == null || self.ChartCrosshairToolsPanelView == null)
            {
                return;
            }

            self.ChartMainToolsPanelView.Visibility = (value == SelectedToolsPanel.Main).ToViewState();
            self.ChartOrderToolsPanelView.Visibility = (value == SelectedToolsPanel.Order).ToViewState();
            self.ChartPositionToolsPanelView.Visibility = (value == SelectedToolsPanel.Position).ToViewState();
            self.ChartCrosshairToolsPanelView.Visibility = (value == SelectedToolsPanel.Crosshair).ToViewState();
        }
        
        /// <summary>
        /// Values not listed return null, which makes the ?. in the caller a no-op.
        /// </summary>
        private static IInflateOnDemand GetViewByKind(
            this ChartToolsPanelView self, SelectedToolsPanel selectedSheet)
        {
            switch (selectedSheet)
            {
                case SelectedToolsPanel.Main:
                    return self.ChartMainToolsPanelView;
                case SelectedToolsPanel.Crosshair:
                    return self.ChartCrosshairToolsPanelView;
                case SelectedToolsPanel.Position:
                    return self.ChartPositionToolsPanelView;
                case SelectedToolsPanel.Order:
                    return self.ChartOrderToolsPanelView;
                default:
                    return null;
            }
        }
    }
}
