/*
 * Maps ParameterValuesMemento's Values property under its own name with no type converter.
 */
using Core.Mapper.Configuration;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Persistence
{
    public class ParameterValuesMementoMap : ClassMap<ParameterValuesMemento>
    {
        public ParameterValuesMementoMap()
        {
            Map(nameof(ParameterValuesMemento.Values), m => m.Values, (m, v) => m.Values = v);
        }
    }
}
