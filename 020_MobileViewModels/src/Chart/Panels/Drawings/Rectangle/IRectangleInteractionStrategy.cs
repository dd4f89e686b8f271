/*
 * Types the rectangle interaction as a drawing interaction strategy, adding nothing further.
 */
using Mobile.ViewModels.Chart.Panels.Drawings.Interaction;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Rectangle
{
    public interface IRectangleInteractionStrategy : IDrawingInteractionStrategy
    {
    }
}
