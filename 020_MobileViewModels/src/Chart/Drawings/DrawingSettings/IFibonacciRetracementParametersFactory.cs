/*
 * Builds the full array of parameter view models for editing one Fibonacci retracement drawing.
 */
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public interface IFibonacciRetracementParametersFactory
    {
        IParameterViewModel[] CreateParameters(IMainThreadFibonacciRetracement fibonacci);
    }
}
