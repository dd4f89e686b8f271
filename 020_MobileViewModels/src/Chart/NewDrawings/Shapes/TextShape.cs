/*
 * A text label shape with an anchor point, alignment relative to that anchor, an offset radius,
 * text, visibility and color. Alignment defaults to centered on both axes. IsVisible, Text and the
 * offset keep their type defaults until set. Its boundary is a zero-size box at the anchor, like a
 * dot.
 */
using Core.Framework.Extension.System;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.Shapes
{
	public class TextShape : ITextShape
	{
        #region Constructors

        public TextShape(ShapeMovingInteractionKind movingInteractionKind = ShapeMovingInteractionKind.None)
        {
            MovingInteractionKind = movingInteractionKind;
            VerticalAlignment = TextShapeVerticalAlignment.Center;
            HorizontalAlignment = TextShapeHorizontalAlignment.Center;
        }

        /// <summary>
        /// Chains to the other constructor so the centered alignment defaults apply before the
        /// anchor is set.
        /// </summary>
        public TextShape(PixelCoordinates point,
            ShapeMovingInteractionKind movingInteractionKind = ShapeMovingInteractionKind.None) : this(movingInteractionKind)
        {
            PixelCoordinates = point;
        }

        #endregion

        #region Properties
        #region ITextShape

        public PixelCoordinates PixelCoordinates { get; set; }

        public TextShapeVerticalAlignment VerticalAlignment { get; set; }

        public TextShapeHorizontalAlignment HorizontalAlignment { get; set; }

        public float OffsetRadiusInPixels { get; set; }

        public string Text { get; set; }

        public bool IsVisible { get; set; }

        #endregion
        #region IRenderingShape

        public ShapeMovingInteractionKind MovingInteractionKind { get; }

        #endregion
        #region IShape

        public PixelCoordinates CenterPixelCoordinates => PixelCoordinates;

        public Bounds Boundary => Bounds.CreateByCoordinateAndSize(PixelCoordinates.X, PixelCoordinates.Y, 0, 0);
        #endregion

        public Color Color { get; set; }
        #endregion
    }
}
