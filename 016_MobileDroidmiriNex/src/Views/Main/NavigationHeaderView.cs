/*
 * Builds the navigation header, choosing between two layouts by the build configuration's
 * IsElronexBroker flag and binding a different set of controls for each. Both layouts bind the
 * linked-accounts combo box, the cTrader ID, the header text and the logo, whose click runs the
 * troubleshooting command. The Elronex layout adds a create-account button, while the other layout
 * adds a user name and a group of views that open account management. The combo box adapter is
 * given its item view creators before its items are bound.
 */
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Application.Configuration.Elronex;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Account.ManageAccounts;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Main;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Main
{
    [Register("mobile.droid.ctrader.views.main.NavigationHeaderView")]
    public class NavigationHeaderView : BindableView<NavigationHeaderView, INavigationHeaderViewModel>
    {
        public override InflatePriority InflatePriority { get; } = InflatePriority.High;

        /// <summary>
        /// Both the layout choice and the branch in CreateBindings read the same static flag, so
        /// the controls that get bound match the layout that was inflated.
        /// </summary>
        protected override int LayoutId => IsElronexLayout ? Resource.Layout.view_elronex_navigation_header : Resource.Layout.view_navigation_header;

        /// <summary>
        /// The value comes from the build configuration, so it is the same for every instance; the
        /// cast fails if that configuration does not implement IElronexBuildConfiguration.
        /// </summary>
        private static bool IsElronexLayout => ((IElronexBuildConfiguration)MobileBuildConfiguration.Instance).IsElronexBroker;

        public NavigationHeaderView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<NavigationHeaderView, INavigationHeaderViewModel> bindingSet)
        {
            // This sets which views draw the dropdown rows and the selected item, before the combo
            // box is bound to the account list.
            LinkedTradersList.Adapter
                .SetDropdownItemViewCreator(LinkedAccountItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(LinkedAccountHeaderView.CreateAndInitialize);

            bindingSet
                .BindComboBox(LinkedTradersList, vm => vm.LinkedAccountsSelectorViewModel.Accounts, vm => vm.LinkedAccountsSelectorViewModel.CurrentAccount);

            bindingSet
                .BindText(CTraderIdTextView, vm => vm.CurrentCIdDetailsViewModel.CTraderId)
                .BindText(HeaderTextView, vm => vm.CurrentCIdDetailsViewModel.NavigationHeaderText)
                .BindClick(LogoImageView, vm => vm.TroubleshootingClickCommand);

            // Each branch binds only the controls that belong with its own layout.
            if (IsElronexLayout)
            {
                bindingSet.BindClick(CreateAccountButton, vm => vm.OpenAccountCommand);
            }
            else
            {
                bindingSet.BindText(UserNameTextView, vm => vm.CurrentCIdDetailsViewModel.UserName);

                // A ConstraintLayout Group only holds the ids of the views it references. Each id
                // is turned back into a view with FindViewById and given its own click binding, so
                // tapping any view in the group runs ShowManageAccountsCommand.
                ManageAccountsGroup.GetReferencedIds()
                    .Select(FindViewById)
                    .ForEach(view => bindingSet.BindClick(view, vm => vm.ShowManageAccountsCommand));
            }
        }

        private TextView CTraderIdTextView => FindViewById<TextView>(Resource.Id.view_navigation_header_ctrader_id_textView);

        private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.view_navigation_header_text_textView);

        private ComboBox LinkedTradersList => FindViewById<ComboBox>(Resource.Id.view_navigation_header_select_trader_ComboBox);

        private TextView UserNameTextView => FindViewById<TextView>(Resource.Id.view_navigation_header_trader_name_textView);

        private Group ManageAccountsGroup => FindViewById<Group>(Resource.Id.view_navigation_header_group);

        private ImageView LogoImageView => FindViewById<ImageView>(Resource.Id.view_navigation_header_logo_imageView);

        /// <summary>
        /// This is looked up as a plain View, because the only thing bound to it is a click.
        /// </summary>
        private View CreateAccountButton => FindViewById(Resource.Id.view_navigation_header_new_ctrader_group);
    }
}
