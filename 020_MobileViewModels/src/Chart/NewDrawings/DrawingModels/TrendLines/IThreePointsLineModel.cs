/*
 * Three point line for rendering: settable start and end chart points, the line shape, and dot
 * markers at the start, end and middle.
 */
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines
{
    public interface IThreePointsLineModel
    {
        IPoint StartPoint { get; set; }
        IPoint EndPoint { get; set; }
        ILineShape LineShape { get; }
        IDotShape StartMarkerShape { get; }
        IDotShape EndMarkerShape { get; }
        IDotShape MiddleMarkerShape { get; }
    }
}
