/*
 * Creates a drawings controller for one panel from the drawings view, the anchor view, a sized
 * view and the panel context.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.NewDrawings
{
    public interface IDrawingsControllerFactory
    {
        IDrawingsController Create(IDrawingsView drawingsView,
                                   IDrawingsAnchorView drawingsAnchorView,
                                   IViewWithSize viewWithSize,
                                   IPanelContext panelContext);
    }
}
