/*
 * Builds the settings memento for a newly added indicator from its metadata. It takes the
 * metadata's default parameter values and one line style per metadata line, and tags the result
 * with the given instance id and the metadata's type guid as a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Mobile.AlgoModel.Extensions;
using Mobile.CrossDomain.Metadata;

namespace Mobile.ViewModels.Chart.Settings
{
	[Export(InstanceKind.Single, "Chart", typeof(IDefaultIndicatorSettingsMementoFactory))]
	public class DefaultIndicatorSettingsMementoFactory : IDefaultIndicatorSettingsMementoFactory
	{
		public IndicatorSettingsMemento Create(string instanceGuid, IndicatorMetadata metadata)
		{
			var parameterValuesMemento = new ParameterValuesMemento();
			foreach (var keyValue in metadata.GetDefaultParameterValues())
			{
				// Indexer assignment, so a repeated key keeps the last value instead of throwing.
				parameterValuesMemento.Values[keyValue.Key] = keyValue.Value;
			}

			List<LineStyleMemento> defaultLineStyles = metadata.Lines.Select(defaultLineStyle => new LineStyleMemento
			{
				Type = defaultLineStyle.Type, PlotType = defaultLineStyle.PlotType, Color = defaultLineStyle.Color.ToPclColor().ToColorMemento()
			}).ToList();

			return new IndicatorSettingsMemento
					{
						InstanceId = instanceGuid,
						TypeId = metadata.TypeGuid.ToString(),
						Parameters = parameterValuesMemento,
						LineStyles = defaultLineStyles
					};
		}
	}
}
