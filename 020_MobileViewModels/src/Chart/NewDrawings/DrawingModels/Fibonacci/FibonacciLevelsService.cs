/*
 * Builds and repositions the horizontal level lines of a Fibonacci retracement from its pivot
 * line. UpdateRenderingModel replaces the model's Levels with one new level per percentage in the
 * drawing. Each level gets the drawing's line parameters, a right-aligned label below the line,
 * and an initial position. AdjustLevels later recomputes positions and text for the existing
 * levels. Pixel positions and prices both interpolate linearly from the pivot's end (percentage 0)
 * to its start (percentage 1).
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci
{
    [Export(InstanceKind.Single, typeof(IFibonacciLevelsService))]
    public class FibonacciLevelsService : IFibonacciLevelsService
    {
        private readonly IFormatFibonacciTitleService _formatTitleService;
        private readonly ILineParametersFactory _lineParametersFactory;

        public FibonacciLevelsService(ILineParametersFactory lineParametersFactory, IFormatFibonacciTitleService formatTitleService)
        {
            _lineParametersFactory = lineParametersFactory;
            _formatTitleService = formatTitleService;
        }

        public void UpdateRenderingModel(IFibonacciRetracementRenderingModel renderingModel, IUIThreadFibonacciRetracement sourceDrawing)
        {
            var lineParameters = _lineParametersFactory.CreateFromDrawing(sourceDrawing);
            var pivotLineModel = renderingModel.PivotLineModel;
            var symbol = renderingModel.ThreadSafeSymbol;
            // ToArray replaces Levels wholesale, so the previous level objects are discarded
            // rather than updated.
            renderingModel.Levels = sourceDrawing.Levels.Select(l => CreateLevelRenderingModel(pivotLineModel, l, sourceDrawing.ShowPrices, lineParameters, symbol)).ToArray();
        }

        public void AdjustLevels(IFibonacciRetracementRenderingModel renderingModel)
        {
            foreach (var level in renderingModel.Levels)
            {
                // Uses each level's stored ShowPrice flag, so the drawing's current flag takes
                // effect only after UpdateRenderingModel runs again.
                AdjustLevel(level, renderingModel.PivotLineModel, renderingModel.ThreadSafeSymbol, level.ShowPrice);
            }
        }

        private ILevelRenderingModel CreateLevelRenderingModel(IThreePointsLineModel pivotLineRenderingModel, double percentage, bool showPrice, LineParameters lineParameters, IThreadSafeChartSymbol symbol)
        {
            var model = new LevelRenderingModel(percentage);
            model.LineShape.LineParameters = lineParameters;
            model.ShowPrice = showPrice;
            AdjustLevel(model, pivotLineRenderingModel, symbol, showPrice);
            ConfigureTextShapePresentation(model.TextShape, lineParameters.Color);
            return model;
        }

        private static void ConfigureTextShapePresentation(ITextShape textShape, Core.Framework.Extension.System.Color color)
        {
            textShape.VerticalAlignment = TextShapeVerticalAlignment.Below;
            textShape.Color = color;
            textShape.IsVisible = true;
            textShape.HorizontalAlignment = TextShapeHorizontalAlignment.Right;
        }

        private void AdjustLevel(ILevelRenderingModel level, IThreePointsLineModel pivotLineRenderingModel, IThreadSafeChartSymbol symbol, bool showPrice)
        {
            var pivotShape = pivotLineRenderingModel.LineShape;
            var x1 = pivotShape.StartPixelCoordinates.X;
            var x2 = pivotShape.EndPixelCoordinates.X;
            var xMin = Math.Min(x1, x2);
            // A level starts at the leftmost pivot x and spans three pivot widths: x1=200 and
            // x2=100 give xMin=100 and xMax=400.
            var xMax = xMin + Math.Abs(x1 - x2)*3;

            var percentage = level.Percentage;
            var y = GetYPixel(percentage, pivotShape);
            
            level.LineShape.StartPixelCoordinates = PixelCoordinates.Create(xMin, y);
            level.LineShape.EndPixelCoordinates = PixelCoordinates.Create(xMax, y);

            // The label's x is clamped to 0, so a pivot starting at x=-50 still puts its labels at
            // the left edge.
            level.TextShape.PixelCoordinates = PixelCoordinates.Create(Math.Max(xMin, 0), y);

            var price = GetPrice(pivotLineRenderingModel, percentage);

            level.TextShape.Text = _formatTitleService.Format(percentage, price, symbol, showPrice);
        }

        private static double GetPrice(IThreePointsLineModel pivotLineRenderingModel, double percentage)
        {
            var startPrice = pivotLineRenderingModel.StartPoint.Price.NotNull();
            var endPrice = pivotLineRenderingModel.EndPoint.Price.NotNull();

            // For a start price of 1.2, an end price of 1.1 and a percentage of 0.618, the price
            // is 1.1 + 0.1*0.618 = 1.1618.
            var price = endPrice + (startPrice - endPrice)*percentage;

            return price;
        }

        private static double GetYPixel(double percentage, ILineShape pivotShape)
        {
            var y1 = pivotShape.StartPixelCoordinates.Y;
            var y2 = pivotShape.EndPixelCoordinates.Y;
            // Same interpolation in pixels: y1=300, y2=100 and percentage 0.5 give y=200.
            var y = y2 + (y1 - y2)*percentage;
            return y;
        }
    }
}
