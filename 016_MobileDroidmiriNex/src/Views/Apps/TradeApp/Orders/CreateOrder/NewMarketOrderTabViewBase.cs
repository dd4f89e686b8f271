/*
 * An abstract fragment base that adds no members of its own. It narrows the new-order tab
 * view-model to one that also implements the market-order tab and raise-property-changed
 * interfaces.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
    public abstract class NewMarketOrderTabViewBase<TNewOrderTabViewModel> : NewOrderTabFragmentBase<TNewOrderTabViewModel>
        where TNewOrderTabViewModel : class, IViewModelWithRaisePropertyChanged, INewMarketOrderTabViewModelBase
    {
    }
}
