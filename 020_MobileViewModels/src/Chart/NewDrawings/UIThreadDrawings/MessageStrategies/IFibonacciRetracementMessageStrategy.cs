/*
 * Types the Fibonacci retracement message strategy as a drawing type message handler, adding
 * nothing.
 */
namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies
{
    public interface IFibonacciRetracementMessageStrategy : IDrawingTypeMessageHandler
    {
    }
}
