/*
 * Presents the account management screen as six ManageAccountItemView rows: user name,
 * credentials, active sessions, trading accounts, new live account and new demo account.
 * OnLayoutCreated gives each row its icons, CreateBindings connects the rows to
 * ManageAccountsViewModel commands and properties, and Localize writes the fixed titles and
 * subtitles. The user name row is the only row whose title comes from a binding instead of
 * Localize. The two new-account rows are also shown or hidden according to whether their commands
 * can execute.
 */
using Android.Content;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.ViewModels.Accounts;
using MvvmCross.Binding.Droid.Views;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Android.Widget;

using System.Linq.Expressions;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Converters;
using Core.Container;
using BindingSetExtensions = Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

using Mobile.LocalizedStrings;
using Core.Framework.Extension.Extensions;
using Common.Domain.Application.Configuration;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class ManageAccountsView : BaseFullScreenFragment<ManageAccountsViewModel>
    {
        /// <summary>
        /// Layout that must contain all six row ids used below.
        /// </summary>
        protected override int LayoutId => Resource.Layout.view_manage_accounts;

        /// <summary>
        /// Each row property calls FindViewById again on every access.
        /// </summary>
        private ManageAccountItemView UserNameItemView => FindViewById<ManageAccountItemView>(Resource.Id.userName);
        private ManageAccountItemView CredentialsItemView => FindViewById<ManageAccountItemView>(Resource.Id.credentials);
        private ManageAccountItemView ActiveSessionsItemView => FindViewById<ManageAccountItemView>(Resource.Id.activeSessions);
        private ManageAccountItemView TradingAccountsItemView => FindViewById<ManageAccountItemView>(Resource.Id.tradingAccounts);
        private ManageAccountItemView NewLiveAccountItemView => FindViewById<ManageAccountItemView>(Resource.Id.newLiveAccount);
        private ManageAccountItemView NewDemoAccountItemView => FindViewById<ManageAccountItemView>(Resource.Id.newDemoAccount);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Start icons are set here, once the layout exists, and are not changed by any
            // binding.
            UserNameItemView.SetStartDrawable(Resource.Drawable.ic_account);
            CredentialsItemView.SetStartDrawable(Resource.Drawable.ic_lock);
            ActiveSessionsItemView.SetStartDrawable(Resource.Drawable.ic_active_session);
            TradingAccountsItemView.SetStartDrawable(Resource.Drawable.ic_trader_accounts);
            NewLiveAccountItemView.SetStartDrawable(Resource.Drawable.ic_new_live_account);
            NewDemoAccountItemView.SetStartDrawable(Resource.Drawable.ic_new_demo_account);

            // Only the two new-account rows get an end drawable. Whether that drawable shows is
            // controlled by the IsLinkIconVisible bindings in CreateBindings.
            NewLiveAccountItemView.SetOptionalEndDrawable(Resource.Drawable.ic_new_account_link);
            NewDemoAccountItemView.SetOptionalEndDrawable(Resource.Drawable.ic_new_account_link);
        }

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<ManageAccountsViewModel>, ManageAccountsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // The user name row title follows CurrentCIdDetailsViewModel.UserName. Each
            // new-account row binds its click and its visibility to the same command, so whether
            // the row shows depends on whether that command can execute. IsLinkIconVisible is
            // bound OneWay from IsCreateDemoAccountOpensWebPage and
            // IsCreateLiveAccountOpensWebPage, so changes only flow from the view model to the
            // row.
            bindingSet.BindProperty<BaseFragment<ManageAccountsViewModel>, ManageAccountsViewModel, ManageAccountItemView>(UserNameItemView, v => v.Title, vm => vm.CurrentCIdDetailsViewModel.UserName)
                .BindClick(UserNameItemView, vm => vm.ManagePellaroCommand)
                .BindClick(CredentialsItemView, vm => vm.ManageCredentialsCommand)
                .BindClick(ActiveSessionsItemView, vm => vm.ManageSessionsCommand)
                .BindClick(TradingAccountsItemView, vm => vm.OpenTradingAccountsCommand)
                .BindClick(NewLiveAccountItemView, vm => vm.OpenLiveAccountCommand)
                .BindVisibilityFromCommandExecutability<BaseFragment<ManageAccountsViewModel>, ManageAccountsViewModel, ManageAccountItemView>(NewLiveAccountItemView, vm => vm.OpenLiveAccountCommand)
                .BindClick(NewDemoAccountItemView, vm => vm.OpenDemoAccountCommand)
                .BindVisibilityFromCommandExecutability<BaseFragment<ManageAccountsViewModel>, ManageAccountsViewModel, ManageAccountItemView>(NewDemoAccountItemView, vm => vm.OpenDemoAccountCommand)
                .BindProperty(NewDemoAccountItemView, v => v.IsLinkIconVisible, vm => vm.IsCreateDemoAccountOpensWebPage, bindMode: MvxBindingMode.OneWay)
                .BindProperty(NewLiveAccountItemView, v => v.IsLinkIconVisible, vm => vm.IsCreateLiveAccountOpensWebPage, bindMode: MvxBindingMode.OneWay);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            
            // Two subtitles insert CTraderIdName, read through the IBuildConfiguration interface
            // of MobileBuildConfiguration.Instance, into their format strings.
            // UserNameItemView.Title is not set here because the binding supplies it.
            UserNameItemView.Subtitle = MobileStrings.CurrentCIdDetailsViewModel_Manage_0.Format(((IBuildConfiguration)MobileBuildConfiguration.Instance).CTraderIdName);
            CredentialsItemView.Title = MobileStrings.Credentials;
            CredentialsItemView.Subtitle = MobileStrings.ManageAccountsView_Manage_0_EmailPassword.Format(((IBuildConfiguration)MobileBuildConfiguration.Instance).CTraderIdName);
            ActiveSessionsItemView.Title = MobileStrings.ManageAccountsView_ActiveSessions;
            ActiveSessionsItemView.Subtitle = MobileStrings.ManageAccountsView_ViewAndRevokeActiveSessions;
            TradingAccountsItemView.Title = MobileStrings.Trading_Accounts;
            TradingAccountsItemView.Subtitle = MobileStrings.ManageAccountsView_EditAccountsNameAndVisibility;
            NewLiveAccountItemView.Title = MobileStrings.ManageAccountsView_NewLiveAccount;
            NewLiveAccountItemView.Subtitle = MobileStrings.ManageAccountsView_CreateNewLiveTradingAccount;
            NewDemoAccountItemView.Title = MobileStrings.ManageAccountsView_NewDemoAccount;
            NewDemoAccountItemView.Subtitle = MobileStrings.ManageAccountsView_CreateNewDemoTradingAccount;
        }
    }
}
