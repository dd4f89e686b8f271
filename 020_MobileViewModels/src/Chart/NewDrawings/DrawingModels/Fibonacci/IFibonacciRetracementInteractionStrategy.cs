/*
 * Types the Fibonacci retracement interaction as a rendering model interaction strategy, adding
 * nothing.
 */
using Mobile.ViewModels.Chart.NewDrawings;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci
{
    public interface IFibonacciRetracementInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
