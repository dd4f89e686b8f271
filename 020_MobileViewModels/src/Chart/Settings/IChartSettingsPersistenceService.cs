/*
 * Persisted chart settings: the chart options, the plot type and a list of indicator settings
 * mementos. Each has its own event that reports updates.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.Settings
{
	public interface IChartSettingsPersistenceService
	{
		ChartOption Options { get; set; }

		IList<IndicatorSettingsMemento> Indicators { get; }

		ChartPlotType ChartPlotType { get; set; }
		
		event Action ChartPlotTypeUpdated;

		event Action OptionsUpdated;

		event Action IndicatorsUpdated;
	}
}
