/*
 * Mutable holder for the anchor label that shows a time: the user-time value, its formatted text,
 * its color and its pixel position.
 */
using System;
using Core.Framework.Extension.System;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.AxisAnchors
{
    public class VerticalAnchorModel : IVerticalAnchorModel
    {
        public DateTime DateTime { get; set; }

        public string Text { get; set; }

        public Color Color { get; set; }

        public PixelCoordinates Coordinates { get; set; }
    }
}
