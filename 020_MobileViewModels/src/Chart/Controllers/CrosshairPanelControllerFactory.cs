/*
 * Builds CrosshairPanelController instances for chart panels. It is exported as a single instance
 * and holds the two gesture recognizer factories, which it passes to every controller it creates,
 * so each controller makes its own recognizers from shared factories.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Controllers
{
    [Export(InstanceKind.Single, "Chart", typeof (ICrosshairPanelControllerFactory))]
    public class CrosshairPanelControllerFactory : ICrosshairPanelControllerFactory
    {
        private readonly ISingleTapGestureRecognizerFactory _singleTapGestureRecognizerFactory;
        private readonly ISinglePointerScrollGestureRecognizerFactory _singlePointerScrollGestureRecognizerFactory;

        public CrosshairPanelControllerFactory(
            ISingleTapGestureRecognizerFactory singleTapGestureRecognizerFactory,
            ISinglePointerScrollGestureRecognizerFactory singlePointerScrollGestureRecognizerFactory)
        {
            _singleTapGestureRecognizerFactory = singleTapGestureRecognizerFactory;
            _singlePointerScrollGestureRecognizerFactory = singlePointerScrollGestureRecognizerFactory;
        }

        /// <summary>
        /// Each call returns a new controller that subscribes to the given tool view model and data
        /// manager at once, so the caller owns it and has to dispose it.
        /// </summary>
        public ICrosshairPanelController Create(
            bool centerOnActivated,
            IPanelContext panelContext,
            ICrosshairToolPanelViewModel toolPanelViewModel,
            IViewWithSize gridArea)
        {
            return new CrosshairPanelController(
                centerOnActivated,
                panelContext,
                toolPanelViewModel,
                gridArea,
                _singleTapGestureRecognizerFactory,
                _singlePointerScrollGestureRecognizerFactory);
        }
    }
}
