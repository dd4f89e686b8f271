/*
 * Lists which sheet of the full-screen chart is open, with None meaning no sheet.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public enum SelectedSheet
    {
        None,
        QuickTrade,
        TargetActionSheet,
        ChartPlotType,
        ChartFramePeriod,
        Options,
        Indicators,
        Drawings,
    }
}
