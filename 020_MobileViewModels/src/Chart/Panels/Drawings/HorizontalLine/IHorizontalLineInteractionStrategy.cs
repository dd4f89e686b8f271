/*
 * Types the horizontal line interaction as a drawing interaction strategy, adding no members.
 */
using Mobile.ViewModels.Chart.Panels.Drawings.Interaction;

namespace Mobile.ViewModels.Chart.Panels.Drawings.HorizontalLine
{
    public interface IHorizontalLineInteractionStrategy : IDrawingInteractionStrategy
    {
    }
}
