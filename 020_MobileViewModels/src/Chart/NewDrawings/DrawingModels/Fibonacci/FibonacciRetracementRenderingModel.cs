/*
 * Rendering state of one Fibonacci retracement: the pivot line model, the symbol used to format
 * level prices, and the level models. The levels start empty and are replaced by the levels
 * service.
 */
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci
{
    public class FibonacciRetracementRenderingModel : IFibonacciRetracementRenderingModel
    {
        public UIThreadDrawingType DrawingType { get; } = UIThreadDrawingType.FibonacciRetracement;

        public ILevelRenderingModel[] Levels { get; set; } = new ILevelRenderingModel[0];

        public FibonacciRetracementRenderingModel(string instanceId, IThreePointsLineModel pivotLineModel, IThreadSafeChartSymbol threadSafeSymbol)
        {
            InstanceId = instanceId;
            PivotLineModel = pivotLineModel;
            ThreadSafeSymbol = threadSafeSymbol;
        }

        public string InstanceId { get; }

        /// <summary>
        /// The tap bounds come from the pivot line's boundary passed through IncreaseWidth(3), not
        /// from the shapes of the level lines.
        /// </summary>
        public Bounds Boundary => PivotLineModel.LineShape.Boundary.IncreaseWidth(3);

        public IThreePointsLineModel PivotLineModel { get; }

        public IThreadSafeChartSymbol ThreadSafeSymbol { get; }
    }
}
