/*
 * Tries to compute the value range of an indicator panel. The result is nullable, so callers must
 * handle a missing range.
 */
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Services
{
	public interface IIndicatorPanelMinMaxProvider
	{
		MinMax? TryToCalculate(IIndicatorPanelViewModel panelViewModel);
	}
}
