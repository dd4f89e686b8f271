/*
 * Value type holding the pixel position of each of a rectangle's nine marker handles, as produced
 * by RectangleMarkersCalculator.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Rectangle
{
    /// <summary>
    /// As a struct, it is copied on assignment.
    /// </summary>
    public struct RectangleMarkersCoordinates
    {
        public PixelCoordinates TopLeft { get; set; }
        public PixelCoordinates TopCenter { get; set; }
        public PixelCoordinates TopRight { get; set; }
        public PixelCoordinates MiddleLeft { get; set; }
        public PixelCoordinates MiddleCenter { get; set; }
        public PixelCoordinates MiddleRight { get; set; }
        public PixelCoordinates BottomLeft { get; set; }
        public PixelCoordinates BottomCenter { get; set; }
        public PixelCoordinates BottomRight { get; set; }
    }
}
