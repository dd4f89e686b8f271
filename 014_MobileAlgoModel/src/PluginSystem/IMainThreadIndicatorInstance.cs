/*
 * Disposable main-thread indicator instance that exposes its output series and accepts new
 * parameter values.
 */
using Common.Domain.DataSeries;
using System;
using System.Collections.Generic;

namespace Mobile.AlgoModel.PluginSystem
{
	public interface IMainThreadIndicatorInstance : IDisposable
	{
		IList<IndicatorDataSeries> DataSeries { get; }
		void ModifyParameters(IReadOnlyDictionary<string, object> parameterValues);
	}
}
