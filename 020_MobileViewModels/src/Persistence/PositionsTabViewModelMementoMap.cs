/*
 * Maps the single IsAggregated flag under its property name. As a plain bool, it has no type
 * converter.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Persistence
{
    public class PositionsTabViewModelMementoMap : ClassMap<PositionsTabViewModelMemento>
    {
        public PositionsTabViewModelMementoMap()
        {
            Map(nameof(PositionsTabViewModelMemento.IsAggregated), t => t.IsAggregated, (t, value) => t.IsAggregated = value);
        }
    }
}
