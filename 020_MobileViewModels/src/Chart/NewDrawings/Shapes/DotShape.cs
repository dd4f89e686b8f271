/*
 * A point marker with a position, a color and a movement mode. Its center is its position, and its
 * boundary is a zero-size box there, so a tap only hits it through the tolerance given to
 * Contains.
 */
using Core.Framework.Extension.System;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.Shapes
{
	public class DotShape : IDotShape
	{
        #region Constructors

        /// <summary>
        /// If no movement mode is given, the dot cannot be dragged.
        /// </summary>
        public DotShape(PixelCoordinates point,
            ShapeMovingInteractionKind movingInteractionKind = ShapeMovingInteractionKind.None)
        {
            PixelCoordinates = point;
            MovingInteractionKind = movingInteractionKind;
        }

        #endregion

        #region Properties
        #region IRenderingShape

        public PixelCoordinates PixelCoordinates { get; set; }

        public Color Color { get; set; }

        public ShapeMovingInteractionKind MovingInteractionKind { get; }

        #endregion
        #region IShape

        public PixelCoordinates CenterPixelCoordinates => PixelCoordinates;

        /// <summary>
        /// The box has zero width and height, so any hit area comes from the caller's tolerance.
        /// </summary>
        public Bounds Boundary => Bounds.CreateByCoordinateAndSize(PixelCoordinates.X, PixelCoordinates.Y, 0, 0);

        #endregion
        #endregion
	}
}
