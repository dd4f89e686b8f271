/*
 * Creates the default drawing location controller from the UI-thread collection of chart drawings
 * and the universal drawing interaction strategy.
 */
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Interaction
{
	public interface IDefaultChartDrawingLocationControllerFactory
	{
		IDefaultChartDrawingLocationController Create(
			UIThreadCollection<IChartDrawingViewModel> chartDrawings,
			IUniversalDrawingInteractionStrategy universalDrawingInteractionStrategy);
	}
}
