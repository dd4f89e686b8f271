/*
 * Stores a dictionary of trading-mode mementos keyed by long. The map tells the mapper to read and
 * write that dictionary as one dictionary member, through its getter and setter.
 */
using System.Collections.Generic;
using Common.Domain.Persistence;
using Core.Mapper;
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Persistence
{
    public class AssetsSettingsMemento : IRootMemento
    {
        public AssetsSettingsMemento()
        {
            // A new memento starts with an empty dictionary, so it has one before the mapper or a
            // caller assigns another.
            AssetClasses = new Dictionary<long, TradingModeMemento>();
        }

        public Dictionary<long, TradingModeMemento> AssetClasses { get; set; }
    }

    public class AssetsSettingsMementoMap : ClassMap<AssetsSettingsMemento>
    {
        public AssetsSettingsMementoMap()
        {
            MapAsDictionary(nameof (AssetsSettingsMemento.AssetClasses),
                            t => t.AssetClasses,
                            (t, value) => t.AssetClasses = value);
        }
    }
}
