/*
 * Exposes the full array of rendering model interaction strategies.
 */
namespace Mobile.ViewModels.Chart.NewDrawings
{
    public interface IAllRenderingModelInteractionStrategiesProvider
    {
        IRenderingModelInteractionStrategy[] AllStrategies { get; }
    }
}
