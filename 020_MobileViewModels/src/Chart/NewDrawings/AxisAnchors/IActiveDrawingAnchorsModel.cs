/*
 * Groups the active drawing's vertical and horizontal axis anchors under one settable visibility
 * flag.
 */
using Core.Framework.Extension.System;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.AxisAnchors
{
    public interface IActiveDrawingAnchorsModel
    {
        bool IsVisible { get; set; }

        IVerticalAnchorModel VerticalAnchorModel { get; }
        IHorizontalAnchorModel HorizontalAnchorModel { get; }
    }
}
