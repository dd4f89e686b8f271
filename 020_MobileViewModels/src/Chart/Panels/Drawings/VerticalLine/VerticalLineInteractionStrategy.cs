/*
 * Interaction strategy for vertical-line drawings on a chart panel, built on the shared drawing
 * interaction base. A line without a DateTime gets a default placement at the horizontal middle of
 * the grid area. Hit testing compares only the X distance between a tap and the line's pixel
 * column. Dragging shifts the line by the horizontal delta in absolute pixel space, then converts
 * the result back to a date and time.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.VerticalLine;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Drawings.Interaction;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Panels.Drawings.VerticalLine
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IVerticalLineInteractionStrategy))]
    public class VerticalLineInteractionStrategy :
        DrawingInteractionStrategyBase<IChartVerticalLineViewModel>, IVerticalLineInteractionStrategy
    {
        public override IEnumerable<DrawingType> SupportedDrawingTypes { get; } =
            new[] {DrawingType.VerticalLine};

        public VerticalLineInteractionStrategy(
            IPanelContext panelContext, IViewWithSize gridArea) : base(panelContext, gridArea)
        {
        }

        public override bool CanSetDefaultLocation()
        {
            // A zero width would put the default line at pixel 0.
            return GridArea.Width != 0;
        }

        protected override bool NeedSetDefaultLocation(IChartVerticalLineViewModel chartDrawingViewModel)
        {
            // Only lines that have no DateTime yet receive a default location.
            var setDefaultLocation = !chartDrawingViewModel.DateTime.HasValue;

            return setDefaultLocation;
        }

        protected override void SetDefaultLocation(IChartVerticalLineViewModel verticalLineViewModel)
        {
            var dateTimeTransformation = ChartContext.DateTimeTransformation;
            // For an 800 pixel wide grid the middle is 400, which the calculator turns into the
            // date and time under that pixel.
            var gridAreaMiddle = GridArea.Width / 2d;
            var dateTime = ChartContext.DateTimeTransformationCalculator.GetDateTimeByPixel(dateTimeTransformation,
                gridAreaMiddle);
            verticalLineViewModel.DateTime = dateTime;
        }

        protected override bool IsTapedInDrawing(
            IChartVerticalLineViewModel verticalLineViewModel,
            PixelCoordinates pixelCoordinates)
        {
            // The date is read from the domain line rather than from the view model's field.
            var verticalLine = (IVerticalLine)verticalLineViewModel.Drawing;
            var verticalLineDateTime = verticalLine.DateTime;
            var dateTimeTransformation = ChartContext.DateTimeTransformation;
            var dateTimeTransformationCalculator = ChartContext.DateTimeTransformationCalculator;

            if (verticalLineDateTime == null)
            {
                return false;
            }

            // Y is ignored and the line's date is rounded to the left. For a line at pixel 200 and
            // a tap at X 210, the distance is 10, which counts as a hit if the tap distance
            // converted from DIU to pixels is at least 10.
            return Math.Abs(
                       dateTimeTransformationCalculator.GetPixelByDateTime(dateTimeTransformation,
                           verticalLineDateTime.Value, Common.Domain.TrendBars.RoundedTo.Left) -
                       pixelCoordinates.X) <= ChartConstants.LinesTapDistanceInDiu.ToPixels();
        }

        protected override void Scroll(
            IChartVerticalLineViewModel verticalLineViewModel,
            PixelCoordinates pixelCoordinates,
            PixelDelta pixelDelta)
        {
            var dateTransformation = ChartContext.DateTimeTransformation;
            var dateTransformationCalculator = ChartContext.DateTimeTransformationCalculator;
            var dateTime = verticalLineViewModel.DateTime;

            if (dateTime == null)
            {
                return;
            }

            var dataTime = dateTime.Value;

            var dataTransformationPixel = dateTransformationCalculator.GetAbsolutePixelByDateTime(
                dateTransformation,
                dataTime);

            // A null absolute pixel means the date cannot be mapped, and the line stays where it
            // is.
            if (dataTransformationPixel == null)
            {
                return;
            }

            // For a line at absolute pixel 1000 dragged with a DeltaX of -30, the new position is
            // 970, which is then converted back to a date and time.
            var newPosition = dataTransformationPixel.Value + pixelDelta.DeltaX;

            var newDateTime = dateTransformationCalculator.GetAbsoluteDateTimeByPixel(
                dateTransformation,
                newPosition);

            verticalLineViewModel.DateTime = newDateTime;
        }
    }
}
