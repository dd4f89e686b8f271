/*
 * Builds an indicator line view model from a numeric data series, its UI-thread line and the panel
 * context.
 */
using Common.Domain.DataSeries;
using Mobile.AlgoModel;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
	public interface IIndicatorLineViewModelFactory
	{
		IIndicatorLineViewModel Create(NumericDataSeries dataSeries,
			UIThreadLine line,
			IPanelContext panelContext);
	}
}
