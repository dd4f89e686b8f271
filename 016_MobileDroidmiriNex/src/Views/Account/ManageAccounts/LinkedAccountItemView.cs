/*
 * Builds a list item for a linked trading account that shows its title, a live or demo icon, a
 * swap-free marker and a short details line. Construction is private, and CreateAndInitialize runs
 * Initialize right after the constructor. CreateBindings then connects the views to an
 * ILinkedAccountViewModel.
 */
using Android.Content;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.ViewModels.Accounts.Selector;
using MvvmCross.Binding.Droid.Views;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Android.Widget;

using System.Linq.Expressions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Converters;
using Core.Container;
using BindingSetExtensions = Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class LinkedAccountItemView : BaseListItemView<LinkedAccountItemView, ILinkedAccountViewModel>
    {
        /// <summary>
        /// Private, so the static factory is the only way to create an item from outside this
        /// class. The body does nothing beyond the base constructor.
        /// </summary>
        private LinkedAccountItemView(
            Context context,
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId)
            : base(context, layoutInflaterHolder, dataContext, parent, templateId)
        {
            
        }

        /// <summary>
        /// Creates the item and calls Initialize on it before returning, passing every argument on
        /// to the constructor.
        /// </summary>
        public static LinkedAccountItemView CreateAndInitialize(
            Context context,
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId)
        {
            var instance = new LinkedAccountItemView(context, layoutInflaterHolder, dataContext, parent, templateId);
            instance.Initialize();
            return instance;
        }

        /// <summary>
        /// Each of these view properties searches Content again on every read.
        /// </summary>
        private AppCompatImageView AccountIconImageView => Content.FindViewById<AppCompatImageView>(Resource.Id.account_icon_imageView);
        
        private TextView LinkedTraderAccountLogin => Content.FindViewById<TextView>(Resource.Id.linked_trader_account_login);
        
        private TextView LinkedTraderAccountDetails => Content.FindViewById<TextView>(Resource.Id.linked_trader_account_details);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<LinkedAccountItemView, ILinkedAccountViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // IsLive picks the icon: true gives ic_home_account_live and false gives
            // ic_home_account_demo. The swap-free view is looked up by id inline and is visible
            // according to IsSwapFree. The details line shows ShortDetailsText under the Title
            // login text.
            bindingSet.BindText(LinkedTraderAccountLogin, vm => vm.Title)
                .BindDrawableId(AccountIconImageView, model => model.IsLive, (isLive) => isLive ? Resource.Drawable.ic_home_account_live : Resource.Drawable.ic_home_account_demo)
                .BindVisibility(Content.FindViewById(Resource.Id.swapFreeTextView), model => model.IsSwapFree)
                .BindText(LinkedTraderAccountDetails, vm => vm.ShortDetailsText);
        }
    }
}
