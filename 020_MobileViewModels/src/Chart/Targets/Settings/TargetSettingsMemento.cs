/*
 * Holds the persisted choice of showing every support and resistance level, with a map that
 * registers its getter and setter for the mapper.
 */
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Chart.Targets.Settings
{
    public class TargetSettingsMemento : IRootMemento, IStorableMemento
    {
        public bool DisplayAllSupportResistances { get; set; }
    }

    public class TargetSettingsMementoMap : ClassMap<TargetSettingsMemento>
    {
        public TargetSettingsMementoMap()
        {
            Map(t => t.DisplayAllSupportResistances, (t, value) => t.DisplayAllSupportResistances = value);
        }
    }
}
