/*
 * Five chart interaction modes; a plain enum, so one value at a time.
 */
namespace Mobile.ViewModels.Chart
{
    public enum ChartMode
    {
        DragOrZoom,
        DragDrawings,
        DragNewDrawings,
        Crosshair,
        DragTrades
    }
}
