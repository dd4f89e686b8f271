/*
 * Builds one DrawingAnchorsService per chart panel from that panel's context, anchor view and
 * UI-thread transformations. It adds the user time service that this single exported factory holds
 * and shares with every service it creates. DrawingsController calls Create once while it is being
 * constructed.
 */
using Common.Domain.Time;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.NewDrawings.AxisAnchors;

namespace Mobile.ViewModels.Chart.NewDrawings {
    [Export(InstanceKind.Single, "Chart", typeof(IDrawingAnchorsServiceFactory))]
    public class DrawingAnchorsServiceFactory: IDrawingAnchorsServiceFactory {
        private readonly IUserTimeService _userTimeService;

        public DrawingAnchorsServiceFactory(IUserTimeService userTimeService) {
            _userTimeService = userTimeService;
        }

        public IDrawingAnchorsService Create(IPanelContext panelContext,
                                             IDrawingsAnchorView drawingsAnchorView,
                                             IUIThreadTransformationsProvider uiThreadTransformationsProvider) => 
            new DrawingAnchorsService(panelContext, drawingsAnchorView, uiThreadTransformationsProvider,
                                      _userTimeService);
    }
}
