/*
 * Mutable holder for the anchor label that shows a price: the value, its formatted text, its color
 * and its pixel position.
 */
using Core.Framework.Extension.System;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.AxisAnchors
{
    public class HorizontalAnchorModel : IHorizontalAnchorModel
    {
        public double Price { get; set; }

        public string Text { get; set; }

        public Color Color { get; set; }

        public PixelCoordinates Coordinates { get; set; }
    }
}
