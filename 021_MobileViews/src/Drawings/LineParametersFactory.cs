/*
 * Builds line styling (colour, width, dash) for drawings. An ordinary drawing keeps its own colour
 * and width, with its dash length scaled by the chart's dash correction. The retracement pivot
 * line always gets width 1 and dash 1.
 */
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Panels.Drawings;

namespace Mobile.Views.Drawings
{
    public class LineParametersFactory : ILineParametersFactory
    {
        private readonly IChartDimensions _dimensions;

        public LineParametersFactory(IChartDimensions dimensions)
        {
            _dimensions = dimensions;
        }

        public LineParameters CreateFromDrawing(IUIThreadDrawing drawing)
        {
            return new LineParameters(drawing.Color, drawing.LineWidth, CorrectDashSize(drawing));
        }

        public LineParameters CreateForPivotLine(IUIThreadFibonacciRetracement fibonacciRetracement)
        {
            return new LineParameters(fibonacciRetracement.Color, widthInDiu: 1, dash: 1);
        }

        private int CorrectDashSize(IUIThreadDrawing drawing)
        {
            // checked makes an overflowing product throw OverflowException instead of wrapping.
            // For example, dash 2 with correction 3 gives 6, and dash 0 stays 0, which draws
            // solid.
            return checked(drawing.LineDash * _dimensions.DashSizeCorrection);
        }
    }
}
