/*
 * Line shape between settable start and end pixels, with line parameters, a separate
 * infinite-extension flag for each side, and a tap test.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.Shapes
{
    public interface ILineShape : IShape
    {
        PixelCoordinates StartPixelCoordinates { get; set; }
        PixelCoordinates EndPixelCoordinates { get; set; }
        LineParameters LineParameters { get; set; }
        bool ExtendInfinitelyToLeft { get; set; }
        bool ExtendInfinitelyToRight { get; set; }
        /// <summary>
        /// The tap tolerance defaults to zero pixels when omitted.
        /// </summary>
        bool IsTapped(PixelCoordinates coordinates, double errorDistanceInPixels = 0.0);
    }
}
