/*
 * Renders a collapsible parent-account header row. CreateBindings ties the row's checkbox to the
 * view model's expanded state and makes a tap anywhere on the row run the toggle command. It also
 * shows the account title, the account details and a live or demo icon, all taken from the nested
 * AccountViewModel.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.Grouping;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
    public class ExpandableParentAccountViewHolder : BaseRecyclerViewHolder<ExpandableParentAccountViewModel>
    {
        public ExpandableParentAccountViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView,
            context)
        {
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ExpandableParentAccountViewModel>,
                ExpandableParentAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindChecked(GroupExpandedCheckBox, vm => vm.IsExpanded)
                .BindClickWithoutCanExecuteSubscription(ItemView, model => model.ToggleIsExpandedCommand)
                .BindText(AccountLoginTextView, vm => vm.AccountViewModel.Title)
                .BindDrawableId(AccountIconImageView, vm => vm.AccountViewModel.IsLive,
                    isLive => isLive ? Resource.Drawable.Accounts_live : Resource.Drawable.Accounts_demo)
                .BindText(AccountDetailsTextView, vm => vm.AccountViewModel.ParentAccountDetails);
        }

        private TextView AccountLoginTextView => FindViewById<TextView>(Resource.Id.ParentAccount_TitleTextView);
        private AppCompatImageView AccountIconImageView => FindViewById<AppCompatImageView>(Resource.Id.ParentAccount_TitleImageView);
        private TextView AccountDetailsTextView => FindViewById<TextView>(Resource.Id.ParentAccount_AccountDetailsTextView);
        private CheckBox GroupExpandedCheckBox => FindViewById<CheckBox>(Resource.Id.ParentAccount_CheckBox);
    }
}
