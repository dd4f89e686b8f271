/*
 * Draws a dot chart: one filled circle at the closing price of each visible record, with the
 * radius and the paint fixed when the drawer is built.
 */
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;

namespace Mobile.Views.TrendBars
{
    public class DotsDrawer : ITrendBarsDrawer
    {
        private const float PointRadiusInDiu = 2;

        /// <summary>
        /// Radius is the constant 2 passed through ToPixels, computed once per instance.
        /// </summary>
        private readonly float _pointRadiusInPixels = PointRadiusInDiu.ToPixels().ToFloat();
        private readonly PaintKey _paintKey;

        public DotsDrawer(IChartColorConfiguration colorConfiguration)
        {
            var color = colorConfiguration.DotsChartStroke;
            // Uses a fill-and-stroke paint, so each circle is filled, not only outlined.
            _paintKey = new PaintKey(color, fillType: FillType.FillAndStroke);
        }

        public void Draw(ref DrawingArgs drawingArgs)
        {
            var canvas = drawingArgs.Canvas;
            var viewPortMaxIndex = drawingArgs.ViewPort.MaxVisibleIndex;
            var yTransform = drawingArgs.YTransformation;
            var viewPortStartIndex = drawingArgs.ViewPort.XCoordinate.Index;
            var dateTimeTransform = drawingArgs.DateTimeTransformation;
            var dataManager = drawingArgs.UIThreadDataManager;
            // Capped at the last record so indices beyond the data are never read; an empty data
            // set gives -1, and with a start index of 0 the loop does not run.
            var maxDrawnIndex = System.Math.Min(viewPortMaxIndex, dataManager.RecordCount - 1);
            for (var i = viewPortStartIndex; i <= maxDrawnIndex; i++)
            {
                var x = drawingArgs.DateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransform, i).ToFloat();
                var close = dataManager.Close[i];
                var y = yTransform.GetPixelByPrice(close).ToFloat();
                canvas.DrawCircle(x, y, _pointRadiusInPixels, _paintKey);
            }
        }
    }
}
