/*
 * Builds the array of parameter view models that edit the settings of one main-thread drawing.
 */
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public interface IDrawingParameterCollectionFactory
    {
        IParameterViewModel[] Create(IMainThreadDrawing drawing);
    }
}
