/*
 * Creates the axis anchors service for one chart panel from the panel context, the anchor view to
 * redraw and the UI-thread transformations.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.NewDrawings.AxisAnchors;

namespace Mobile.ViewModels.Chart.NewDrawings
{
    public interface IDrawingAnchorsServiceFactory
    {
        IDrawingAnchorsService Create(IPanelContext panelContext,
                                      IDrawingsAnchorView drawingsAnchorView,
                                      IUIThreadTransformationsProvider uiThreadTransformationsProvider);
    }
}
