/*
 * Lists the tools panels the full-screen chart can show; Main comes first, so it is the default
 * value.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public enum SelectedToolsPanel
    {
        Main,
        Crosshair,
        Position,
        Order
    }
}
