/*
 * Pairs a numeric data series with a UI-thread line and the panel context in which they are shown.
 */
using Common.Domain.DataSeries;
using Mobile.AlgoModel;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
	public interface IIndicatorLineViewModel
	{
		NumericDataSeries DataSeries { get; }

		UIThreadLine Line { get; }

		IPanelContext PanelContext { get; }
	}
}
