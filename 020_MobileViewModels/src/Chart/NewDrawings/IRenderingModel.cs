/*
 * Common members of every rendering model: the drawing instance id, the drawing type and the
 * boundary.
 */
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings
{
    public interface IRenderingModel
    {
        string InstanceId { get; }
        UIThreadDrawingType DrawingType { get; }
        Bounds Boundary { get; }
    }
}
