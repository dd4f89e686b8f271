/*
 * Beam rendering model: a three point line model plus a text shape, added to the common rendering
 * model members.
 */
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines
{
    public interface IBeamRenderingModel : IRenderingModel
    {
        ITextShape TextShape { get; }
        IThreePointsLineModel LineModel { get; }
    }
}
