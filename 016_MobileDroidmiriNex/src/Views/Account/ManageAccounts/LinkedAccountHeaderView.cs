/*
 * Renders a header row for a linked trading account inside an MvvmCross list, bound to an
 * ILinkedAccountViewModel. It shows the account's title as login text, a live or demo icon and a
 * swap-free marker.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Accounts.Selector;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class LinkedAccountHeaderView : BaseListItemView<LinkedAccountHeaderView, ILinkedAccountViewModel>
    {
        private AppCompatImageView AccountIconImageView => Content.FindViewById<AppCompatImageView>(Resource.Id.AccountIconImageView);
        private TextView LinkedTraderAccountLogin => Content.FindViewById<TextView>(Resource.Id.LinkedTraderAccountLogin);

        private LinkedAccountHeaderView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(context, layoutInflaterHolder, dataContext, parent, templateId)
        {

        }

        /// <summary>
        /// The constructor is private, so this factory is the only way to get the view, and
        /// Initialize has always run before the caller receives it.
        /// </summary>
        public static LinkedAccountHeaderView CreateAndInitialize(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var view = new LinkedAccountHeaderView(context, layoutInflaterHolder, dataContext, parent, templateId);
            view.Initialize();
            return view;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<LinkedAccountHeaderView, ILinkedAccountViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(LinkedTraderAccountLogin, vm => vm.Title)
                .BindDrawableId(AccountIconImageView, model => model.IsLive, isLive => isLive ? Resource.Drawable.ic_account_live : Resource.Drawable.ic_account_demo)
                .BindVisibility(Content.FindViewById(Resource.Id.swapFreeImageView), model => model.IsSwapFree);
        }
    }
}
