/*
 * Handles rectangle drawings: keeps the nine marker handles of each rectangle in pixel space,
 * places a new rectangle over the middle of the grid, and lets a drag on a marker resize or move
 * it. Marker pixels are recomputed from the rectangle's price and time corners on every
 * transformation change. Placement and drags go the other way: they write the markers first and
 * then convert the new pixel corners back into price and time. One selected marker is held across
 * calls, set by a tap and cleared by EndScroll, so a drag keeps acting on the marker it started
 * on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels.Drawings.Interaction;
using Mobile.ViewModels.Chart.Panels.Drawings.Shapes;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Rectangle
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IRectangleInteractionStrategy))]
    public class RectangleInteractionStrategy :
        DrawingInteractionStrategyBase<IChartRectangleViewModel>,
        IRectangleInteractionStrategy
    {
        private readonly IRectangleMarkersCalculator _rectangleMarkersCalculator;
        /// <summary>
        /// Lazy, so the tap checking service is resolved only on the first tap that reaches the
        /// marker test.
        /// </summary>
        private readonly Lazy<IShapeTapCheckingService> _shapeTapCheckingService;
        private readonly ITapedInRectangleBorderService _tapedInRectangleBorderService;

        public override IEnumerable<Domain.Drawings.DrawingType> SupportedDrawingTypes { get; } =
            new[] { Domain.Drawings.DrawingType.Rectangle };

        public RectangleInteractionStrategy(
            IRectangleMarkersCalculator rectangleMarkersCalculator,
            IPanelContext panelContext,
            IViewWithSize gridArea,
            Lazy<IShapeTapCheckingService> shapeTapCheckingService,
            ITapedInRectangleBorderService tapedInRectangleBorderService)
            : base(panelContext, gridArea)
        {
            _shapeTapCheckingService = shapeTapCheckingService;
            _rectangleMarkersCalculator = rectangleMarkersCalculator;
            _tapedInRectangleBorderService = tapedInRectangleBorderService;
        }

        /// <summary>
        /// Shared by every rectangle this instance handles. It is non-null from a marker tap until
        /// EndScroll.
        /// </summary>
        private IShapeViewModel _selectedShapeViewModel;

        protected override void OnInitializeTransformation(IChartRectangleViewModel chartRectangleViewModel)
        {
            UpdatePixelCoordinatesOfMarkers(chartRectangleViewModel);
        }

        protected override void OnPriceTransformationChanged(IChartRectangleViewModel chartRectangleViewModel)
        {
            UpdatePixelCoordinatesOfMarkers(chartRectangleViewModel);
        }

        protected override void OnDateTimeTransformationChanged(IChartRectangleViewModel chartRectangleViewModel)
        {
            UpdatePixelCoordinatesOfMarkers(chartRectangleViewModel);
        }

        private void UpdatePixelCoordinatesOfMarkers(IChartRectangleViewModel chartRectangleViewModel)
        {
            var topLeftPixelCoordinates = PanelContext.GetPixelCoordinates(chartRectangleViewModel.TopLeftPoint);
            var bottomRightPixelCoordinates = PanelContext.GetPixelCoordinates(chartRectangleViewModel.BottomRightPoint);
            // If either corner cannot be mapped to pixels, the markers keep their previous
            // positions.
            if (topLeftPixelCoordinates == null || bottomRightPixelCoordinates == null)
            {
                return;
            }

            var rectangleMarkersCoordinates = _rectangleMarkersCalculator.GetFromPoints(
                topLeftPixelCoordinates.Value, bottomRightPixelCoordinates.Value);
            chartRectangleViewModel.UpdateMarkers(rectangleMarkersCoordinates);
        }

        protected override bool NeedSetDefaultLocation(IChartRectangleViewModel chartRectangleViewModel)
        {
            // Only rectangles that the view model reports as not ready get a default location.
            return chartRectangleViewModel.IsRectangleNotReady();
        }

        protected override void SetDefaultLocation(IChartRectangleViewModel chartRectangleViewModel)
        {
            // The default rectangle spans the middle half of the grid in each direction (see
            // GetFromGridArea).
            var rectangleMarkersCoordinates = _rectangleMarkersCalculator.GetFromGridArea(GridArea);
            Update(chartRectangleViewModel, rectangleMarkersCoordinates);
        }

        private void Update(IChartRectangleViewModel chartRectangleViewModel,
            RectangleMarkersCoordinates rectangleMarkersCoordinates)
        {
            chartRectangleViewModel.UpdateMarkers(rectangleMarkersCoordinates);
            // The markers update first, then the domain corners are derived from the same marker
            // pixels, so view and model stay in step.
            UpdateModel(chartRectangleViewModel, rectangleMarkersCoordinates);
        }

        private void UpdateModel(IChartRectangleViewModel chartRectangleViewModel,
            RectangleMarkersCoordinates rectangleMarkersCoordinates)
        {
            // Y pixels map to prices through the panel's Y transformation, and X pixels map to
            // times through the chart's date-time calculator. Only the TopLeft and BottomRight
            // markers feed the model.
            var priceTopLeft = PanelContext.YTransformation.GetPriceByPixel(rectangleMarkersCoordinates.TopLeft.Y);
            var priceBottomRight = PanelContext.YTransformation.GetPriceByPixel(rectangleMarkersCoordinates.BottomRight.Y);
            var dateTimeTopLeft = ChartContext.DateTimeTransformationCalculator.GetDateTimeByPixel(ChartContext.DateTimeTransformation,
                rectangleMarkersCoordinates.TopLeft.X);
            var dateTimeBottomRight = ChartContext.DateTimeTransformationCalculator.GetDateTimeByPixel(ChartContext.DateTimeTransformation,
                rectangleMarkersCoordinates.BottomRight.X);

            chartRectangleViewModel.UpdateDomainRectangle(
                new Domain.Drawings.Point(priceTopLeft, dateTimeTopLeft),
                new Domain.Drawings.Point(priceBottomRight, dateTimeBottomRight));
        }

        protected override bool IsTapedInDrawing(IChartRectangleViewModel chartRectangleViewModel,
            PixelCoordinates pixelCoordinates)
        {
            // While a marker is selected, only the rectangle that owns it reports a hit, wherever
            // the touch lies.
            if (_selectedShapeViewModel != null)
            {
                return chartRectangleViewModel.Markers.Any(model => model == _selectedShapeViewModel);
            }

            // The first marker hit wins, in the order of the Markers collection.
            _selectedShapeViewModel = chartRectangleViewModel.Markers.FirstOrDefault(m =>
                _shapeTapCheckingService.Value.IsTapped(m, pixelCoordinates));
            // A tap caught only by the border check reports a hit but selects no marker, so Scroll
            // then makes no change.
            return _selectedShapeViewModel != null || IsTapedInBorder(chartRectangleViewModel, pixelCoordinates);
        }

        private bool IsTapedInBorder(IChartRectangleViewModel chartRectangleViewModel, PixelCoordinates touchCoordinates)
        {
            return _tapedInRectangleBorderService.IsTapedInBorder(chartRectangleViewModel, touchCoordinates, PanelContext);
        }

        protected override void Scroll(IChartRectangleViewModel chartRectangleViewModel,
            PixelCoordinates pixelCoordinates,
            PixelDelta pixelDelta)
        {
            // Only a drag that started on a rectangle marker changes anything. The marker's
            // position decides which edges move.
            if (!(_selectedShapeViewModel is IRectangleMarkerViewModel selectedRectangleMarkerViewModel))
            {
                return;
            }

            var topLeftPixelCoordinates = PanelContext.GetPixelCoordinates(chartRectangleViewModel.TopLeftPoint);
            var bottomRightPixelCoordinates = PanelContext.GetPixelCoordinates(chartRectangleViewModel.BottomRightPoint);
            if (topLeftPixelCoordinates == null || bottomRightPixelCoordinates == null)
            {
                return;
            }

            // The delta is added to the corners as they stand after earlier Scroll calls, because
            // each call writes the new corners back to the model.
            var rectangleMarkersCoordinates = _rectangleMarkersCalculator
                .GetMoved(
                    pixelDelta,
                    topLeftPixelCoordinates.Value,
                    bottomRightPixelCoordinates.Value,
                    selectedRectangleMarkerViewModel.RectangleMarkerPosition);

            Update(chartRectangleViewModel, rectangleMarkersCoordinates);
        }
        protected override void EndScroll(IChartRectangleViewModel chartRectangleViewModel)
        {
            base.EndScroll(chartRectangleViewModel);
            // Clearing the selection lets the next tap choose a marker again.
            _selectedShapeViewModel = null;
        }
    }
}
