/*
 * Limits a requested drag to the axes that a shape's MovingInteractionKind allows. It returns
 * false, with default coordinates, for shapes that cannot move. A shape that moves only vertically
 * keeps its current X. For center (5,5) and desired (20,40), the result is (5,40). Horizontal-only
 * moves keep Y in the same way, and free shapes take the desired point unchanged.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.Shapes
{
    [Export(InstanceKind.Single, "Chart", typeof(IShapeMovingStrategy))]
	public class ShapeMovingStrategy : IShapeMovingStrategy
	{
        #region Interface Implementations
        #region IShapeMovingStrategy

        public bool TryMove(IShape shape, PixelCoordinates desiredCenterCoordinates,
            out PixelCoordinates newCenterCoordinates)
        {
            switch (shape.MovingInteractionKind)
            {
                case ShapeMovingInteractionKind.None:
                    newCenterCoordinates = default(PixelCoordinates);
                    return false;

                case ShapeMovingInteractionKind.MoveVertically:
                    newCenterCoordinates = PixelCoordinates.Create(shape.CenterPixelCoordinates.X, desiredCenterCoordinates.Y);
                    return true;

                case ShapeMovingInteractionKind.MoveHorizontally:
                    newCenterCoordinates = PixelCoordinates.Create(desiredCenterCoordinates.X, shape.CenterPixelCoordinates.Y);
                    return true;

                case ShapeMovingInteractionKind.MoveVerticallyAndHorizontally:
                    newCenterCoordinates = desiredCenterCoordinates;
                    return true;

                default:
                    // Any value outside the four handled kinds throws instead of returning a
                    // result.
                    throw new ArgumentOutOfRangeException("Unsupported ShapeMovingInteractionKind");
            }
        }

        #endregion
        #endregion
    }
}
