/*
 * Persists TradingModeMemento's AssetClassTradingMode as an integer via EnumToIntConverter, under
 * the key "VolumeSize" rather than the property's name.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Persistence
{
    public class TradingModeMementoMap : ClassMap<TradingModeMemento>
    {
        public TradingModeMementoMap()
        {
            Map("VolumeSize", t => t.AssetClassTradingMode, (t, value) => t.AssetClassTradingMode = value).UseTypeConverter<Core.Mapper.Converters.EnumToIntConverter<Common.ViewModels.Services.AssetClass.AssetClassTradingMode>>();
        }
    }
}
