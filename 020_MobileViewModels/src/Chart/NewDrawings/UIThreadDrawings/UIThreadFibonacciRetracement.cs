/*
 * UI-thread copy of a Fibonacci retracement; the endpoints are fixed references set at creation,
 * while levels and price display are replaced by settings messages.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    public class UIThreadFibonacciRetracement : UIThreadDrawingBase, IUIThreadFibonacciRetracement
    {
        public UIThreadFibonacciRetracement(string drawingId, IPoint startPoint, IPoint endPoint)
            : base(drawingId, UIThreadDrawingType.FibonacciRetracement)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public bool ShowPrices { get; set; }

        /// <summary>
        /// Starts as an empty array, not null, until the first settings message replaces it.
        /// </summary>
        public double[] Levels { get; set; } = new double[0];

        public IPoint StartPoint { get; }

        public IPoint EndPoint { get; }
    }
}
