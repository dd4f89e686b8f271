/*
 * One Fibonacci level for rendering: line and text shapes, a fixed percentage and a settable
 * show-price flag.
 */
using Mobile.ViewModels.Chart.NewDrawings.Shapes;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci
{
    public interface ILevelRenderingModel
    {
        ILineShape LineShape { get; }
        ITextShape TextShape { get; }
        double Percentage { get; }
        bool ShowPrice { get; set; }
    }
}
