/*
 * Declares an equidistant price channel with both beam options, two endpoints annotated as never
 * null, and a settable double Distance.
 */
using Mobile.Domain.Drawings.Beam;
using JetBrains.Annotations;

namespace Mobile.Domain.Drawings.EquidistantChannel
{
    public interface IEquidistantPriceChannel: IMainThreadDrawing, IDrawingWithExtendToInfinityOption, IDrawingWithShowAngleOption
    {
        [NotNull]
        IPoint StartPoint { get; }
        [NotNull]
        IPoint EndPoint { get; }
        double Distance { get; set; }
    }
}
