/*
 * Carries what the UI thread needs to build a beam: id, type and both endpoints. Unlike the
 * Fibonacci create message, the drawing type is passed in by the caller instead of being fixed.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages.Beam
{
    public class CreateBeamMessage : CreateDrawingMessageBase
    {
        public CreateBeamMessage(
            string drawingId,
            UIThreadDrawingType drawingType,
            IPoint startPoint,
            IPoint endPoint)
            : base(drawingId, drawingType)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public IPoint StartPoint { get; }

        public IPoint EndPoint { get; }
    }
}
