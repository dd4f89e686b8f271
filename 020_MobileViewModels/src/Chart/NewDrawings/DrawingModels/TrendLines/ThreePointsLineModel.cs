/*
 * Model of a line defined by two chart points, with its line shape and three dot markers at the
 * start, end and middle. The two points can be reassigned, but the shape references are fixed for
 * the model's life. The Fibonacci code reads its points for level prices and its line shape for
 * level positions.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines
{
    public class ThreePointsLineModel : IThreePointsLineModel
    {
        public ThreePointsLineModel(IPoint startPoint, IPoint endPoint, ILineShape lineShape, IDotShape startMarkerShape, IDotShape endMarkerShape, IDotShape middleMarkerShape)
        {
            StartPoint= startPoint;
            EndPoint = endPoint;
            LineShape = lineShape;
            StartMarkerShape = startMarkerShape;
            EndMarkerShape = endMarkerShape;
            MiddleMarkerShape = middleMarkerShape;
        }

        public IPoint StartPoint { get; set; }

        public IPoint EndPoint { get; set; }

        public ILineShape LineShape { get; }

        public IDotShape StartMarkerShape { get; }

        public IDotShape EndMarkerShape { get; }

        public IDotShape MiddleMarkerShape { get; }
    }
}
