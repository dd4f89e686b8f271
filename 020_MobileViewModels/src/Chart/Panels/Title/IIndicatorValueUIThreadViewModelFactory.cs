/*
 * Builds a UI-thread view model for the value of one indicator line from its line, its data series
 * and the panel context.
 */
using Common.Domain.DataSeries;
using Mobile.AlgoModel;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Title
{
	public interface IIndicatorValueUIThreadViewModelFactory
	{
		IIndicatorValueUIThreadViewModel Create(IUIThreadLine line, IndicatorDataSeries dataSeries, IPanelContext panelContext);
	}
}
