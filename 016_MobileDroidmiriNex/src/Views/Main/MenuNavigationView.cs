/*
 * Menu screen view built on a constraint layout. CreateBindings finds the header, the balance line
 * and the item list in the inflated layout. It gives the list its template selector and binds each
 * part to the matching property of IMenuViewModel.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main.BalanceLine;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.miriNex.Views.Main
{
    [Register("mobile.droid.ctrader.views.main.MenuNavigationView")]
    public class MenuNavigationView : BindableConstraintView<MenuNavigationView, IMenuViewModel>
    {
        public MenuNavigationView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Layout resource for this view. It must contain the three ids that CreateBindings looks
        /// up.
        /// </summary>
        protected override int LayoutId => Resource.Layout.X_MenuNavigationView;

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MenuNavigationView, IMenuViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            var headerView = FindViewById<NavigationHeaderView>(Resource.Id.menu_navigation_header_view);
            var balanceLineView = FindViewById<BalanceLineView>(Resource.Id.balance_line_view);
            var recyclerItems = FindViewById<DecoratedRecyclerView>(Resource.Id.menu_items_recyclerview);

            // Set before items are bound, so the first items already get their divider or item
            // holders.
            recyclerItems.ItemTemplateSelector = new MenuItemTemplateSelector();

            bindingSet.BindItemsSource(recyclerItems, vm => vm.MenuItems)
                      .BindDataContext(headerView, vm => vm.NavigationHeaderViewModel)
                      .BindDataContext(balanceLineView, vm => vm.BalanceLineViewModel)
                      .BindVisibility(balanceLineView, vm => vm.BalanceLineViewModel.IsVisibleOnMainMenu);
        }
    }
}
