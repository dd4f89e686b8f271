/*
 * Shows axis labels for a dot of the active drawing. Activate marks the chart's active anchors
 * model as visible and then fills it. Scroll converts the dot's pixel position to a chart time and
 * price and writes color, position and formatted text into both anchor models. Deactivate hides
 * them. Each change to what is shown ends with a redraw request on the anchor view.
 */
using System;
using Common.Domain.Extensions;
using Common.Domain.Time;
using Common.Domain.User;
using Core.Framework.Extension.Exceptions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;

namespace Mobile.ViewModels.Chart.NewDrawings.AxisAnchors
{
    public class DrawingAnchorsService : IDrawingAnchorsService
    {
        private readonly IDrawingsAnchorView _drawingsAnchorView;
        private readonly IPanelContext _panelContext;
        private readonly IUIThreadTransformationsProvider _uiThreadTransformationsProvider;
        private readonly IUserTimeService _userTimeService;

        public DrawingAnchorsService(IPanelContext panelContext, IDrawingsAnchorView drawingsAnchorView, IUIThreadTransformationsProvider uiThreadTransformationsProvider, IUserTimeService userTimeService)
        {
            _panelContext = panelContext;
            _drawingsAnchorView = drawingsAnchorView;
            _userTimeService = userTimeService;
            _uiThreadTransformationsProvider = uiThreadTransformationsProvider;
        }

        public void Activate(IDotShape dotShape)
        {
            _panelContext.ChartContext.ActiveDrawingAnchorsModel.IsVisible = true;
            Scroll(dotShape);
        }

        public void Scroll(IDotShape dotShape)
        {
            // Nothing is converted while the transformations are not ready. The anchors then keep
            // their previous values, and after Activate they are visible but not refreshed.
            if (_uiThreadTransformationsProvider.IsNotReady())
            {
                return;
            }
            // The same pixel coordinates are used for both anchors; each anchor reads only the
            // axis it labels.
            var reveausCoordinates = dotShape.PixelCoordinates;
            var point = _uiThreadTransformationsProvider.GetPoint(reveausCoordinates);
            var utcDateTime = point.DateTime.NotNull();
            // The UTC time of the point is shifted to the user's time before it is stored and
            // formatted.
            var dateTime = _userTimeService.UtcToUserTime(utcDateTime);
            // Builds a fixed-point format from the panel's scale precision: a precision of 5 gives
            // "f5", which turns 1.2345678 into "1.23457".
            var priceFormat = $"f{_panelContext.ScalePrecisionValueSource.Value}";

            _panelContext.ChartContext.ActiveDrawingAnchorsModel.VerticalAnchorModel.Color = dotShape.Color;
            _panelContext.ChartContext.ActiveDrawingAnchorsModel.VerticalAnchorModel.Coordinates = reveausCoordinates;
            _panelContext.ChartContext.ActiveDrawingAnchorsModel.VerticalAnchorModel.DateTime = dateTime;
            // Hours and minutes come first, then day, month and year separated by dots.
            _panelContext.ChartContext.ActiveDrawingAnchorsModel.VerticalAnchorModel.Text = dateTime.ToString("HH:mm dd.MM.yyyy");

            _panelContext.ChartContext.ActiveDrawingAnchorsModel.HorizontalAnchorModel.Color = dotShape.Color;
            _panelContext.ChartContext.ActiveDrawingAnchorsModel.HorizontalAnchorModel.Coordinates = reveausCoordinates;
            _panelContext.ChartContext.ActiveDrawingAnchorsModel.HorizontalAnchorModel.Price = point.Price.NotNull();
            _panelContext.ChartContext.ActiveDrawingAnchorsModel.HorizontalAnchorModel.Text = point.Price.GetValueOrDefault().ToString(priceFormat);
            _drawingsAnchorView.RequestRedraw();
        }

        public void Deactivate()
        {
            // Returns early when the anchors are already hidden, so no redundant redraw is
            // requested.
            if (!_panelContext.ChartContext.ActiveDrawingAnchorsModel.IsVisible)
            {
                return;
            }
            _panelContext.ChartContext.ActiveDrawingAnchorsModel.IsVisible = false;
            _drawingsAnchorView.RequestRedraw();
        }
    }
}
