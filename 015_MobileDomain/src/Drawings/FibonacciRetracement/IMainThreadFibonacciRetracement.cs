/*
 * Declares a Fibonacci retracement drawing with two endpoints, a price-label toggle and its level
 * array. Its levels event passes the drawing itself, so one handler can serve several
 * retracements.
 */
using System;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;

namespace Mobile.Domain.Drawings.FibonacciRetracement
{
    public interface IMainThreadFibonacciRetracement : IMainThreadDrawing
    {
        bool ShowPrices { get; set; }
        IFibonacciLevel[] Levels { get; }
        IPoint StartPoint { get; }
        IPoint EndPoint { get; }
        event Action<IMainThreadFibonacciRetracement> LevelsUpdated;
    }
}
