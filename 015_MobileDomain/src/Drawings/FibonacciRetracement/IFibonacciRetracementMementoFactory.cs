/*
 * Produces a new FibonacciRetracementMemento from a call that takes no arguments.
 */
namespace Mobile.Domain.Drawings.FibonacciRetracement
{
    public interface IFibonacciRetracementMementoFactory
    {
        FibonacciRetracementMemento Create();
    }
}
