namespace Mobile.Domain.Drawings.FibonacciRetracement.Levels
{
    /// <summary>
    /// Keeps the last edited Fibonacci levels in step with the retracement drawings on the chart.
    /// </summary>
    public interface IFibonacciLevelsObserver
    {
    }
}
