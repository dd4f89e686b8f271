/*
 * Fills a Fibonacci retracement rendering model from its UI-thread source drawing. A separate
 * method then adjusts the level labels of a model that has already been built.
 */
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci
{
    public interface IFibonacciLevelsService
    {
        void UpdateRenderingModel(IFibonacciRetracementRenderingModel renderingModel,
                  IUIThreadFibonacciRetracement sourceDrawing);

        /// <summary>
        /// Adjusting text offset if levels intersect.
        /// </summary>
        void AdjustLevels(IFibonacciRetracementRenderingModel renderingModel);
    }
}
