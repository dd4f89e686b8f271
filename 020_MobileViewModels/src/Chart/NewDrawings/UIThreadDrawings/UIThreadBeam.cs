/*
 * UI-thread beam drawing with start and end points set at construction, plus flags for extending
 * to infinity and showing the angle that stay false until set.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    public class UIThreadBeam : UIThreadDrawingBase, IUIThreadBeam
    {
        public UIThreadBeam(string drawingId, IPoint startPoint, IPoint endPoint) : base(drawingId, UIThreadDrawingType.Beam)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public IPoint StartPoint { get; set; }
        public IPoint EndPoint { get; set; }
        public bool ExtendToInfinity { get; set; }
        public bool ShowAngle { get; set; }
    }
}
