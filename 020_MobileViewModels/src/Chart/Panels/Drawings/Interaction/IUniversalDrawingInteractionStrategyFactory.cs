/*
 * Creates the universal drawing interaction strategy for a panel, given its context and the grid
 * area view with its size.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Interaction
{
	public interface IUniversalDrawingInteractionStrategyFactory
	{
		IUniversalDrawingInteractionStrategy Create(IPanelContext panelContext, IViewWithSize gridArea);
	}
}
