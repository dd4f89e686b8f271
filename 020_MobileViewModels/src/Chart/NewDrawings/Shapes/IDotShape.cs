/*
 * Dot shape with settable pixel position and color, on top of the common shape members.
 */
using Core.Framework.Extension.System;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.Shapes
{
    public interface IDotShape : IShape
    {
        PixelCoordinates PixelCoordinates { get; set; }
        
        Color Color { get; set; }
    }
}
