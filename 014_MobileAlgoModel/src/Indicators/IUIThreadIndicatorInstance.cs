/*
 * UI-thread face of one indicator: its settings, read-only line styles, parameter values and
 * output series, plus a ready-value wrapper for the main-thread instance. It is disposable.
 */
using System;
using System.Collections.Generic;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Parameters;
using Mobile.AlgoModel.Indicators.Settings;
using Common.Domain.DataSeries;
using Mobile.AlgoModel.PluginSystem;

namespace Mobile.AlgoModel.Indicators
{
	public interface IUIThreadIndicatorInstance : IDisposable
	{
		IUIThreadIndicatorSettings Settings { get; }
		IUIThreadReadOnlyLineStyles Lines { get; }
		IEnumerable<IndicatorDataSeries> DataSeries { get; }
		IUIThreadReadOnlyParameterValues ParameterValues { get; }
		IUIThreadReadyValue<IMainThreadIndicatorInstance> MainThreadIndicatorInstanceReadyValue { get; }
	}
}
