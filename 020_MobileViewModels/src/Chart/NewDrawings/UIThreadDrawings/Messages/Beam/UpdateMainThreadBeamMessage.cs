/*
 * Carries a beam's endpoints from the UI thread back to the main thread; the type is fixed to Beam
 * so the receiving service chooses the beam strategy.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages.Beam
{
    public class UpdateMainThreadBeamMessage : UpdateMainThreadDrawingMessageBase
    {
        public UpdateMainThreadBeamMessage(string drawingId, IPoint startPoint, IPoint endPoint)
            : base(drawingId, UIThreadDrawingType.Beam)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public IPoint StartPoint { get; }

        public IPoint EndPoint { get; }
    }
}
