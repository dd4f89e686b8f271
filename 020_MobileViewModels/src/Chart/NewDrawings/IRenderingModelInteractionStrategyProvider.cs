/*
 * Returns the interaction strategy for one UI-thread drawing type.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings
{
    public interface IRenderingModelInteractionStrategyProvider
    {
        IRenderingModelInteractionStrategy GetStrategy(UIThreadDrawingType drawingType);
    }
}
