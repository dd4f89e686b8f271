/*
 * Moves a chart panel to its viewport's default start index through the panel's own position
 * change.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Settings
{
	[Export(InstanceKind.PerDependency, "Chart", typeof(IScrollToTheRightestPositionService))]
	public class ScrollToTheRightestPositionService : IScrollToTheRightestPositionService
	{
		private readonly IPanelViewModel _panelViewModel;
		private readonly IViewPort _viewPort;

		public ScrollToTheRightestPositionService(IPanelViewModel panelViewModel)
		{
			_panelViewModel = panelViewModel;
			// The viewport is read once here, so this service never sees a later replacement of
			// the panel context's viewport.
			_viewPort = _panelViewModel.ChartContext.ViewPort;
		}

		public void ScrollToTheRightestPosition()
		{
			var chartStartXCoordinate = new ChartXCoordinate(_viewPort.DefaultStartIndex, 0);
			_panelViewModel.ChangePosition(chartStartXCoordinate, CoercionMode.Default);
		}
	}
}
