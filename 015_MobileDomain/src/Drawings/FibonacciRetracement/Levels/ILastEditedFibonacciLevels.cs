/*
 * Holds the most recently set array of Fibonacci levels, replaced as a whole through SetLevels.
 */
namespace Mobile.Domain.Drawings.FibonacciRetracement.Levels
{
    public interface ILastEditedFibonacciLevels
    {
        IFibonacciLevel[] Levels { get; }
        void SetLevels(IFibonacciLevel[] levels);
    }
}
