/*
 * A generic base map that a concrete memento map derives from, persisting slippage and the enabled
 * flag. The new() constraint needs a parameterless constructor, which the empty create order
 * memento supplies implicitly.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Persistence
{
    public abstract class MarketRangeViewModelMementoMap<TMemento> : ClassMap<TMemento> where TMemento : MarketRangeViewModelMemento, new()
    {
        protected MarketRangeViewModelMementoMap()
        {
            Map("SlippageInPipsDecimal", t => t.SlippageInPipsDecimal, (t, value) => t.SlippageInPipsDecimal = value);
            Map("IsEnabled", t => t.IsEnabled, (t, value) => t.IsEnabled = value);
        }
    }
}
