/*
 * Types the vertical line interaction as a drawing interaction strategy with no members.
 */
using Mobile.ViewModels.Chart.Panels.Drawings.Interaction;

namespace Mobile.ViewModels.Chart.Panels.Drawings.VerticalLine
{
    public interface IVerticalLineInteractionStrategy : IDrawingInteractionStrategy
    {
    }
}
