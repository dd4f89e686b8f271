using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.System;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.CrossDomain.Metadata;
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.Settings
{
	/// <summary>
	/// Main-thread chart settings; IReadyStatusProvider reports when they can be used.
	/// </summary>
	public interface IMainThreadChartSettingsService : IReadyStatusProvider
	{
		ChartPlotType PlotType { get; }

		// Collection of this type specifically (not generically).
		// It has a method "Get(indicatorInstanceId)" that prevents common source of bugs.
		// Also, for readability.
		IRepositoryItems<IMainThreadIndicatorSettings> Indicators { get; }

		/// <summary>
		/// Adds an indicator with default settings from its metadata.
		/// </summary>
		void AddIndicator(IndicatorMetadata metadata);

		/// <summary>
		/// Removes the indicator with this instance id.
		/// </summary>
		void Remove(string instanceId);


		/// <summary>
		/// Line updates name the indicator instance and the line type to change.
		/// </summary>
		void UpdateLineColor(string indicatorInstanceId, string lineType, Color color);

		void UpdateLineDash(string indicatorInstanceId, string lineType, int lineDash);

		void UpdateLineWidth(string indicatorInstanceId, string lineType, int lineWidth);

		/// <summary>
		/// The value is untyped; it must match the parameter's type.
		/// </summary>
		void UpdateParameterValue(string indicatorInstanceId, string parameterName, object parameterValue);
	}
}
