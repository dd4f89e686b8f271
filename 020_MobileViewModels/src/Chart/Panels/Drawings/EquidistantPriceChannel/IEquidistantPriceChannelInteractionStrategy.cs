/*
 * Types the equidistant price channel interaction as a drawing interaction strategy with no added
 * members.
 */
using Mobile.ViewModels.Chart.Panels.Drawings.Interaction;

namespace Mobile.ViewModels.Chart.Panels.Drawings.EquidistantPriceChannel
{
    public interface IEquidistantPriceChannelInteractionStrategy : IDrawingInteractionStrategy
    {
    }
}
