/*
 * Three point line strategy covering the model's whole life. The model is created from paired
 * pixel and chart points, line parameters and an infinite-extension flag, then refreshed when
 * those settings change. The strategy also finds the tapped shape, drags a shape to a new center
 * and re-projects the model when chart transformations change.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines
{
    public interface IThreePointsLineInteractionStrategy
    {
        void UpdateRenderingModel(IThreePointsLineModel renderingModel,
                                  bool extendToInfinity,
                                  LineParameters lineParameters);

        IShape GetTappedShape(IThreePointsLineModel renderingModel, PixelCoordinates pixelCoordinates);
        /// <summary>
        /// Works only from the two chart points, with no rendering model, to tell whether they
        /// describe a new drawing.
        /// </summary>
        bool IsNewDrawing(IPoint startPoint, IPoint endPoint);
        void MoveShape(IThreePointsLineModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates, IUIThreadTransformationsProvider transformationsProvider);
        void HandleTransformationChanges(IThreePointsLineModel renderingModel, IUIThreadTransformationsProvider transformationsProvider);
        IThreePointsLineModel CreateRenderingModel(PixelCoordinates startCoordinates,
                                                   PixelCoordinates endCoordinates,
                                                   IPoint startPoint, 
                                                   IPoint endPoint,
                                                   LineParameters lineParameters,
                                                   bool extendToInfinity);
    }
}
