/*
 * Two fit modes: price graph only, or price graph together with position.
 */
namespace Mobile.ViewModels.Chart.Context
{
    public enum ScaleToFitMode
    {
        FitPriceGraph,
        FitPriceGraphAndPosition
    }
}
