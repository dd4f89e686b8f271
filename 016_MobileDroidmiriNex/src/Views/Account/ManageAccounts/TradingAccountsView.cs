/*
 * Shows the user's trading accounts in a full-screen fragment. The recycler view's items come from
 * the view model's Accounts, and each item is drawn by a TradingAccountViewHolder from the creator
 * registered once the layout exists.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Accounts;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class TradingAccountsView : BaseFullScreenFragment<TradingAccountsViewModel>
    {
        protected override int LayoutId => Resource.Layout.TradingAccountsView;

        private DecoratedRecyclerView Accounts => FindViewById<DecoratedRecyclerView>(Resource.Id.Accounts);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TradingAccountsViewModel>, TradingAccountsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindProperty(Accounts, v => v.ItemsSource, vm => vm.Accounts);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Each row the recycler view creates gets its own TradingAccountViewHolder, which
            // binds that account's renaming and hiding.
            Accounts.SetViewHolderCreator((view, context) => new TradingAccountViewHolder(view, context));
        }
    }
}
