/*
 * The mapper for the quick-trade market range memento, reusing the generic market range map.
 */
namespace Mobile.ViewModels.Persistence
{
    public class QuickTradeMarketRangeMementoMap : MarketRangeViewModelMementoMap<QuickTradeMarketRangeMemento>
    {
    }
}
