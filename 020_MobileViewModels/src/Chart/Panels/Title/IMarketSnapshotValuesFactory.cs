/*
 * Builds an array of market snapshot value view models for a panel.
 */
using Mobile.ViewModels.Chart.Panels.Title.CurrentBar;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Title
{
	public interface IMarketSnapshotValuesFactory
	{
		IMarketSnapshotValueUIThreadViewModel[] Create(IPanelContext panelContext);
	}
}
