/*
 * A concrete memento type that inherits all market range settings unchanged.
 */
namespace Mobile.ViewModels.Persistence
{
    public class CreateOrderMarketRangeViewModelMemento : MarketRangeViewModelMemento
    {
    }
}
