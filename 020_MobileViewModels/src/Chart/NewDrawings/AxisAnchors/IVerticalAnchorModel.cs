/*
 * Vertical axis anchor state: a date and time, label text, color and pixel position, all settable.
 */
using System;
using Core.Framework.Extension.System;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.AxisAnchors
{
    public interface IVerticalAnchorModel
    {
        DateTime DateTime { get; set; }   
        string Text { get; set; }
        Color Color { get; set; }
        PixelCoordinates Coordinates { get; set; }
    }
}
