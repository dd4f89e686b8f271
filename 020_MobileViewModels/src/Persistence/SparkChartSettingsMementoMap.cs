/*
 * Maps SparkChartPeriod under its property name. EnumToIntConverter stores the enum as an integer,
 * and the converter's enum type is named through the Settings namespace.
 */
using Core.Mapper.Configuration;
using Core.Mapper.Converters;

namespace Mobile.ViewModels.Persistence
{
    public class SparkChartSettingsMementoMap : ClassMap<SparkChartSettingsMemento>
    {
        public SparkChartSettingsMementoMap()
        {
            Map(nameof(SparkChartSettingsMemento.SparkChartPeriod), t => t.SparkChartPeriod, (t, value) => t.SparkChartPeriod = value)
                .UseTypeConverter<EnumToIntConverter<Settings.SparkChartPeriod>>();
        }
    }
}
