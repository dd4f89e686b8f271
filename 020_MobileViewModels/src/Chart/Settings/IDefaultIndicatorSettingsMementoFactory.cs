/*
 * Creates default indicator settings mementos for an instance GUID from indicator metadata.
 */
using Mobile.CrossDomain.Metadata;

namespace Mobile.ViewModels.Chart.Settings
{
	public interface IDefaultIndicatorSettingsMementoFactory
	{
		IndicatorSettingsMemento Create(string instanceGuid, IndicatorMetadata metadata);
	}
}
