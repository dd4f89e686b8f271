/*
 * Sets how one indicator's settings are persisted. The type and instance ids are plain values, the
 * parameters are a single nested reference, and the line styles are mapped as a collection.
 */
using Core.Container.Attributes;
using Core.Mapper.Configuration;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Persistence
{
    public class IndicatorSettingsMementoMap : ClassMap<IndicatorSettingsMemento>
    {
        public IndicatorSettingsMementoMap()
        {
            Map("TypeId", m => m.TypeId, (m, value) => m.TypeId = value);
            Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
            MapAsReference("Parameters", m => m.Parameters, (m, value) => m.Parameters = value);
            MapAsCollection("LineStyles", m => m.LineStyles, (m, value) => m.LineStyles = value);
        }
    }
}
