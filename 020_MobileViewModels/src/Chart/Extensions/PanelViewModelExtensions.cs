/*
 * Shifts a chart panel horizontally by a pixel delta. The delta is converted to a new x coordinate
 * with the context's zoom parameters and applied through ChangePosition with the given coercion
 * mode. The second overload starts from a supplied coordinate instead of the viewport's current
 * one.
 */
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Extensions
{
	public static class PanelViewModelExtensions
	{
		public static void MoveByXPixels(this IPanelViewModel panelViewModel, double deltaPixels, CoercionMode coercionMode)
		{
			var zoomParameters = panelViewModel.ChartContext.ZoomParameters;
			var newXCoordinate = panelViewModel.ChartContext.ViewPort.XCoordinate.MoveByPixels(deltaPixels, zoomParameters);
			panelViewModel.ChangePosition(newXCoordinate, coercionMode);
		}

		public static void MoveByXPixels(
			this IPanelViewModel panelViewModel, ChartXCoordinate initialXCoordinate, double deltaPixels, CoercionMode coercionMode)
		{
			var zoomParameters = panelViewModel.ChartContext.ZoomParameters;
			var newXCoordinate = initialXCoordinate.MoveByPixels(deltaPixels, zoomParameters);
			panelViewModel.ChangePosition(newXCoordinate, coercionMode);
		}
	}
}
