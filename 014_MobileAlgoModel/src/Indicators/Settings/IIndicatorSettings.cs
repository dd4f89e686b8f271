/*
 * Settings of one indicator instance: its metadata, instance id, parameter values keyed by name
 * and line styles, with events for parameter and style updates.
 */
using System;
using System.Collections.Generic;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.CrossDomain.Metadata;

namespace Mobile.AlgoModel.Indicators.Settings
{
	public interface IIndicatorSettings
	{
		IIndicatorMetadata Metadata { get; }
		string InstanceId { get; }
		IReadOnlyDictionary<string, object> ParameterValues { get; }
		IReadOnlyList<IIndicatorLineStyle> LineStyles { get; }
		event Action ParameterValuesUpdated;
		event Action StyleUpdated;
	}
}
