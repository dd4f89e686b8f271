/*
 * Sets how chart settings are persisted: the plot type and option enums go through
 * EnumToIntConverter, and the indicator list is mapped as a collection under the key Indicators.
 */
using Core.Container.Attributes;
using Core.Mapper.Configuration;
using Core.Mapper.Converters;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Persistence
{
    public class ChartSettingsServiceMementoMap : ClassMap<ChartSettingsServiceMemento>
    {
        public ChartSettingsServiceMementoMap()
        {
            // Saved data is keyed by the string TrendBarPlotType, not by the property name
            // ChartPlotType.
            Map("TrendBarPlotType", m => m.ChartPlotType, (m, value) => m.ChartPlotType = value).UseTypeConverter<EnumToIntConverter<ChartPlotType>>();
            Map("Options", m => m.Options, (m, value) => m.Options = value).UseTypeConverter<EnumToIntConverter<ChartOption>>();
            MapAsCollection("Indicators", vm => vm.Indicators, (vm, value) => vm.Indicators = value);
        }
    }
}
