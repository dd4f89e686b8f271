/*
 * The quick-trade market range memento, which inherits all its state from
 * MarketRangeViewModelMemento unchanged.
 */
namespace Mobile.ViewModels.Persistence
{
    public class QuickTradeMarketRangeMemento : MarketRangeViewModelMemento
    {
    }
}
