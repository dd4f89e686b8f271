/*
 * Builds the matching drawing view model for a main-thread drawing.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
	public interface IChartDrawingViewModelFactory
	{
		IChartDrawingViewModel Create(IMainThreadDrawing drawing);
	}
}
