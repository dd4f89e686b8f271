/*
 * Types the universal drawing interaction as a drawing interaction strategy with no members.
 */
namespace Mobile.ViewModels.Chart.Panels.Drawings.Interaction
{
    public interface IUniversalDrawingInteractionStrategy : IDrawingInteractionStrategy
    {
    }
}
