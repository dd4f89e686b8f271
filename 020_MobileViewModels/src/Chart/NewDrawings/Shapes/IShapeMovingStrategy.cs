/*
 * Tries to move a shape toward a desired center and outputs the resulting center.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.Shapes
{
    public interface IShapeMovingStrategy
    {
        bool TryMove(IShape shape, PixelCoordinates desiredCenterCoordinates, out PixelCoordinates newCenterCoordinates);
    }
}
