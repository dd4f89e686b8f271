/*
 * Shows a settable collection of rendering models and holds the selected drawing and shape.
 * Selection changes through SelectDrawing and ClearSelection, and a redraw can be requested.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;

namespace Mobile.ViewModels.Chart.NewDrawings
{
    public interface IDrawingsView
    {
        IEnumerable<IRenderingModel> DrawingModelsCollection { get; set; }
        IRenderingModel SelectedDrawing { get; }
        IShape SelectedShape { get; }
        void SelectDrawing(IRenderingModel selectedDrawing, IShape selectedShape);
        void ClearSelection();
        void RequestRedraw();
    }
}
