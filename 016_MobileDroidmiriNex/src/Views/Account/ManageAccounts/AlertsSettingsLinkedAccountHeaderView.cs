/*
 * Builds a header row for a linked trading account that shows its title, a live or demo icon and a
 * swap-free marker. Instances come only from CreateAndInitialize, which constructs the view and
 * then calls Initialize. CreateBindings then links the views to an ILinkedAccountViewModel.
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
    public class AlertsSettingsLinkedAccountHeaderView : BaseListItemView<AlertsSettingsLinkedAccountHeaderView, ILinkedAccountViewModel>
    {
        /// <summary>
        /// Private, so code outside the class cannot get an instance without going through the
        /// factory. The body adds nothing beyond the base constructor.
        /// </summary>
        private AlertsSettingsLinkedAccountHeaderView(
            Context context,
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId)
            : base(context, layoutInflaterHolder, dataContext, parent, templateId)
        {
            
        }

        /// <summary>
        /// Factory that pairs construction with the Initialize call. Its arguments are passed
        /// unchanged to the private constructor.
        /// </summary>
        public static AlertsSettingsLinkedAccountHeaderView CreateAndInitialize(
            Context context,
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId)
        {
            var instance = new AlertsSettingsLinkedAccountHeaderView(context, layoutInflaterHolder, dataContext, parent, templateId);
            instance.Initialize();
            return instance;
        }

        /// <summary>
        /// Looked up inside Content on every access, not cached. The same holds for the login text
        /// view below.
        /// </summary>
        private AppCompatImageView AccountIconImageView => Content.FindViewById<AppCompatImageView>(Resource.Id.account_icon_imageView);
        
        private TextView LinkedTraderAccountLogin => Content.FindViewById<TextView>(Resource.Id.linked_trader_account_login);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<AlertsSettingsLinkedAccountHeaderView, ILinkedAccountViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // The icon is chosen from IsLive: true selects ic_home_account_live and false selects
            // ic_home_account_demo. The swap-free view is found by id inline, untyped, and its
            // visibility follows IsSwapFree. The login text view shows Title.
            bindingSet.BindText(LinkedTraderAccountLogin, vm => vm.Title)
                .BindDrawableId(AccountIconImageView, model => model.IsLive, (isLive) => isLive ? Resource.Drawable.ic_home_account_live : Resource.Drawable.ic_home_account_demo)
                .BindVisibility(Content.FindViewById(Resource.Id.swapFreeTextView), model => model.IsSwapFree);
        }
    }
}
