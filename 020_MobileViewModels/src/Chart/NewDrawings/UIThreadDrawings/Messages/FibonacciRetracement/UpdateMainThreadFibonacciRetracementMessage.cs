/*
 * Carries a retracement's endpoints from the UI thread back to the main thread, where
 * UpdateMainThreadDrawingService finds the drawing by id and the strategy chosen by the fixed
 * FibonacciRetracement type applies them.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages.FibonacciRetracement
{
    public class UpdateMainThreadFibonacciRetracementMessage : UpdateMainThreadDrawingMessageBase
    {
        public UpdateMainThreadFibonacciRetracementMessage(
            string drawingId,
            IPoint startPoint,
            IPoint endPoint)
            : base(drawingId, UIThreadDrawingType.FibonacciRetracement)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public IPoint StartPoint { get; }

        public IPoint EndPoint { get; }
    }
}
