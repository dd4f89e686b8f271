/*
 * Types the beam interaction as a rendering model interaction strategy with no extra members.
 */
using Mobile.ViewModels.Chart.NewDrawings;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines
{
    public interface IBeamInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
