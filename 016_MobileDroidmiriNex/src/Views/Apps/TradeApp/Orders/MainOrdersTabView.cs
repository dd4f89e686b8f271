/*
 * Main orders tab; all layout and bindings come from OrdersTabViewBase.
 */
using Android.OS;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders;

public class MainOrdersTabView : OrdersTabViewBase<MainOrdersTabViewModel>
{
}
