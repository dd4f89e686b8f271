/*
 * Fibonacci retracement rendering model: a three point pivot line, a settable level array marked
 * to contain no null entries, and the thread-safe chart symbol.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci
{
    public interface IFibonacciRetracementRenderingModel : IRenderingModel
    {
        IThreePointsLineModel PivotLineModel { get; }
        
        [ItemNotNull]
        ILevelRenderingModel[] Levels { get; set; }
        
        IThreadSafeChartSymbol ThreadSafeSymbol { get; }
    }
}
