/*
 * Behavior of rendering models for one drawing type. A model is built from a UI-thread drawing
 * within screen bounds, using the transformations provider and the thread-safe symbol. The
 * strategy then refreshes the model from the drawing, syncs the drawing's points with the model,
 * and drags a shape to a new pixel center. It also re-projects the model when transformations
 * change and returns the shape under a tapped pixel. Every method takes the model as the general
 * rendering model type, whatever the drawing type.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings
{
    public interface IRenderingModelInteractionStrategy
    {
        UIThreadDrawingType DrawingType { get; }

        IRenderingModel CreateRenderingModel(IUIThreadDrawing drawing,
                                             Bounds screenBounds,
                                             IUIThreadTransformationsProvider transformationsProvider,
                                             IThreadSafeChartSymbol threadSafeSymbol);

        void UpdateRenderingModel(IRenderingModel renderingModel, IUIThreadDrawing drawing);
        void UpdateDrawingPoints(IRenderingModel renderingModel, IUIThreadDrawing drawing);

        void MoveShape(IRenderingModel renderingModel,
                       IShape shape,
                       PixelCoordinates newCenterCoordinates,
                       IUIThreadTransformationsProvider transformationsProvider);

        void HandleTransformationChanges(IRenderingModel renderingModel, IUIThreadTransformationsProvider transformationsProvider);
        IShape GetTappedShape(IRenderingModel renderingModel, PixelCoordinates pixelCoordinates);
    }
}
