/*
 * Text shape whose position, color, vertical and horizontal alignment, pixel offset radius, text
 * and visibility are all settable after creation.
 */
using Core.Framework.Extension.System;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.Shapes
{
    public interface ITextShape : IShape
    {
        PixelCoordinates PixelCoordinates { get; set; }
        Color Color { get; set; }
        TextShapeVerticalAlignment VerticalAlignment { get; set; }
        TextShapeHorizontalAlignment HorizontalAlignment { get; set; }
        float OffsetRadiusInPixels { get; set; }
        string Text { get; set; }
        bool IsVisible { get; set; }
    }
}
