/*
 * Persisted state of a Fibonacci retracement drawing: two anchor points, the level settings and
 * whether price labels show. Its constant Type lets other code tell it apart from other mementos.
 */
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.FibonacciRetracement
{
    public class FibonacciRetracementMemento : DrawingMemento
    {
        public FibonacciRetracementMemento()
        {
            ShowPrices = true;
        }

        public bool ShowPrices { get; set; }

        /// <summary>
        /// Nothing here sets this, so it stays null until other code assigns it.
        /// </summary>
        public FibonacciLevelMemento[] Levels { get; set; }

        public PointMemento StartPoint { get; set; } = new PointMemento();

        public PointMemento EndPoint { get; set; } = new PointMemento();

        public override DrawingType Type { get; } = DrawingType.FibonacciRetracement;
    }
}
