/*
 * Handles touch for horizontal line drawings: it places an unpriced line at the price under the
 * grid's vertical centre, hit-tests taps against the line's pixel row and shifts the price while
 * scrolling. All price and pixel conversions go through the panel's Y transformation.
 */
namespace Mobile.ViewModels.Chart.Panels.Drawings.HorizontalLine;

using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.ViewModels.Extensions;
using Interaction;
using MvcAbstractions;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;

[Export(InstanceKind.PerDependency, "Chart", typeof(IHorizontalLineInteractionStrategy))]
public class HorizontalLineInteractionStrategy: DrawingInteractionStrategyBase<IChartHorizontalLineViewModel>, IHorizontalLineInteractionStrategy
{
    public override IEnumerable<DrawingType> SupportedDrawingTypes { get; } = new[] { DrawingType.HorizontalLine };

    public HorizontalLineInteractionStrategy(
        IPanelContext panelContext,
        IViewWithSize gridArea)
        : base(
            panelContext,
            gridArea)
    {
    }

    /// <summary>
    /// With zero grid height there is no centre row to convert, so default placement waits.
    /// </summary>
    public override bool CanSetDefaultLocation() => GridArea.Height != 0;

    protected override bool NeedSetDefaultLocation(IChartHorizontalLineViewModel chartDrawingViewModel)
        => chartDrawingViewModel.Price == null;

    /// <summary>
    /// Example: a height of 400 gives centerY 200, and the line takes the price that the Y
    /// transformation maps to pixel 200.
    /// </summary>
    protected override void SetDefaultLocation(IChartHorizontalLineViewModel horizontalLineViewModel)
    {
        var height = GridArea.Height;
        var centerY = height / 2;

        var yTransformation = PanelContext.YTransformation;

        var price = yTransformation.GetPriceByPixel(centerY);

        horizontalLineViewModel.Price = price;
    }

    /// <summary>
    /// Reads the price from the domain drawing, not from the view model. A tap hits when it lies
    /// within 20 units, passed through ToPixels, of the line's pixel row. For example, a line at
    /// 150 and a tap at 165 give a delta of -15, which hits if ToPixels leaves 20 unchanged.
    /// </summary>
    protected override bool IsTapedInDrawing(IChartHorizontalLineViewModel horizontalLineViewModel, PixelCoordinates pixelCoordinates)
    {
        var horizontalLine = (IHorizontalLine)horizontalLineViewModel.Drawing;

        var yTransformation = PanelContext.YTransformation;

        if (horizontalLine.Price == null)
        {
            return false;
        }

        const double DeltaPixels = 20;

        var delta = yTransformation.GetPixelByPrice(horizontalLine.Price.Value) - pixelCoordinates.Y;

        return Math.Abs(delta) <= DeltaPixels.ToPixels();
    }

    /// <summary>
    /// The vertical pixel delta is converted to a price distance and subtracted; a line with a null
    /// price does not move.
    /// </summary>
    protected override void Scroll(IChartHorizontalLineViewModel horizontalLineViewModel, PixelCoordinates pixelCoordinates, PixelDelta pixelDelta)
    {
        var yTransformation = PanelContext.YTransformation;

        if (horizontalLineViewModel.Price == null) return;

        var priceDelta = yTransformation.GetPriceDistanceFromPixelDistance(pixelDelta.DeltaY);

        horizontalLineViewModel.Price -= priceDelta;
    }
}
