/*
 * Orders tab for a single symbol; behaviour comes from OrdersTabViewBase.
 */
using Android.OS;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders;

public class SymbolOrdersTabView : OrdersTabViewBase<SymbolOrdersTabViewModel>
{
}
