/*
 * Hosts the create-order screen as a full-screen tabbed fragment. The overrides give the base
 * class its layout, tab strip, ribbon and view pager ids, and turn off toolbar scrolling. On top
 * of the base bindings, the symbol status message view takes its visibility and its data context
 * from the view model's SymbolStatusMessageViewModel.
 */
using Android.OS;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V4;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
	public class CreateOrderView : BaseFullScreenTabbedFragment<CreateOrderViewModel>
	{
		protected override bool IsToolBarScrollable => false;

		protected override int LayoutId => Resource.Layout.layout_new_order_container;

		protected override int TabLayoutId => Resource.Id.createOrderTabs;

		protected override int RibbonViewId => Resource.Id.ribbonView;

		protected override int DecoratedViewPager => Resource.Id.createOrderViewPager;

		
		/// <summary>
		/// Looked up on each access rather than cached, so it always reads from the current view
		/// hierarchy.
		/// </summary>
		SymbolStatusMessageView SymbolStatusMessageView => FindViewById<SymbolStatusMessageView>(Resource.Id.createOrderSymbolStatusMessageView);

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<CreateOrderViewModel>, CreateOrderViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindVisibility(SymbolStatusMessageView, model => model.SymbolStatusMessageViewModel.IsMessageVisible)
					.BindDataContext(SymbolStatusMessageView, model => model.SymbolStatusMessageViewModel);
		}
	}
}
