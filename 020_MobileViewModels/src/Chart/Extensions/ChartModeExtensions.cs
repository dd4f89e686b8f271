/*
 * Treats a chart mode as interactive only when it is the drag-or-zoom mode.
 */
namespace Mobile.ViewModels.Chart.Extensions
{
    public static class ChartModeExtensions
    {
        public static bool IsInteractionAllowed(this ChartMode chartMode)
        {
            return chartMode == ChartMode.DragOrZoom;
        }
    }
}
