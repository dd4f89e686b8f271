/*
 * Contract for the market order tab, which adds a market range view model and its visibility flag.
 */
using Mobile.ViewModels.Controls.Base.MarketRange;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    public interface INewMarketOrderTabViewModel : INewMarketOrderTabViewModelBase
    {
        IMarketRangeViewModel MarketRangeViewModel { get; }
        
        bool IsMarketRangeVisible { get; }
    }
}
