/*
 * Carries the id and both endpoints needed to build a UI-thread Fibonacci retracement; the drawing
 * type is fixed in the constructor, so callers cannot set it.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages.FibonacciRetracement
{
    public class CreateFibonacciRetracementMessage : CreateDrawingMessageBase
    {
        public CreateFibonacciRetracementMessage(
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
