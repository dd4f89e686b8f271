/*
 * View hosting the axis anchors, offering only a redraw request.
 */
namespace Mobile.ViewModels.Chart.NewDrawings
{
    public interface IDrawingsAnchorView
    {
        void RequestRedraw();
    }
}
