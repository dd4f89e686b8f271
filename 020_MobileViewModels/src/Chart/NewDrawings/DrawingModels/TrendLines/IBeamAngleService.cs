/*
 * Manages a beam's text shape. It can create one from the beam's start and end pixel coordinates,
 * or adjust an existing one from either a UI-thread beam or a three point line.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines
{
    public interface IBeamAngleService
    {
        void AdjustTextShape(ITextShape textShape, IUIThreadBeam sourceBeam);
        void AdjustTextShape(ITextShape textShape, IThreePointsLineModel sourceLine);
        ITextShape CreateTextShape(PixelCoordinates beamStartCoordinates, PixelCoordinates beamEndCoordinates, IUIThreadBeam beam);
    }
}
