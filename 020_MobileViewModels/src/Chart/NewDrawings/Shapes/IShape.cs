/*
 * Base contract of every shape: the directions in which it may be moved, its center pixel and its
 * bounds.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.Shapes
{
    public interface IShape
    {
        ShapeMovingInteractionKind MovingInteractionKind { get; }
        PixelCoordinates CenterPixelCoordinates { get; }
        Bounds Boundary { get; } 
    }
}
