/*
 * Builds the account-management screen as a full-screen fragment holding four
 * ManageAccountItemView rows: a portal link, the trading accounts list, and entries for a new live
 * and a new demo account. OnLayoutCreated gives each row its fixed icons. CreateBindings sends row
 * clicks to view-model commands and ties the live and demo rows' visibility and link icons to the
 * view model. Localize fills in titles and subtitles. Each row getter runs FindViewById again on
 * every access, so the rows can only be reached once the layout exists.
 */
using Android.Views;
using Common.Domain.Application.Configuration.Elronex;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class ElronexManageAccountsView : BaseFullScreenFragment<IElronexManageAccountsViewModel>
    {
        protected override int LayoutId => Resource.Layout.ElronexManageAccountsView;

        /// <summary>
        /// These four getters look the row up on every access instead of caching it. Their ids must
        /// exist in the ElronexManageAccountsView layout, or FindViewById returns null.
        /// </summary>
        private ManageAccountItemView OpenMyElronexCommand => FindViewById<ManageAccountItemView>(Resource.Id.OpenMyElronexCommand);
        private ManageAccountItemView TradingAccountsItemView => FindViewById<ManageAccountItemView>(Resource.Id.TradingAccountsItemView);
        private ManageAccountItemView NewLiveAccountItemView => FindViewById<ManageAccountItemView>(Resource.Id.NewLiveAccountItemView);
        private ManageAccountItemView NewDemoAccountItemView => FindViewById<ManageAccountItemView>(Resource.Id.NewDemoAccountItemView);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The portal row has only a title, so its subtitle is hidden and its launch icon is
            // always shown. The live and demo rows get their link icon's visibility from the view
            // model in CreateBindings.
            OpenMyElronexCommand.HideSubtitle();
            OpenMyElronexCommand.SetStartDrawable(Resource.Drawable.ElronexSmallIcon);
            OpenMyElronexCommand.IsLinkIconVisible = true;
            // The trading accounts row gets a start icon here but no end drawable.
            TradingAccountsItemView.SetStartDrawable(Resource.Drawable.ic_account_control);
            NewLiveAccountItemView.SetStartDrawable(Resource.Drawable.ic_account_live);
            NewDemoAccountItemView.SetStartDrawable(Resource.Drawable.ic_account_demo);
            OpenMyElronexCommand.SetOptionalEndDrawable(Resource.Drawable.ic_action_launch_dark);
            NewLiveAccountItemView.SetOptionalEndDrawable(Resource.Drawable.ic_action_launch_dark);
            NewDemoAccountItemView.SetOptionalEndDrawable(Resource.Drawable.ic_action_launch_dark);
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IElronexManageAccountsViewModel>, IElronexManageAccountsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            bindingSet
                .BindClick(OpenMyElronexCommand, vm => vm.OpenMyElronexCommand)
                .BindClick(TradingAccountsItemView, vm => vm.OpenTradingAccountsCommand)
                .BindClick(NewLiveAccountItemView, vm => vm.OpenLiveAccountCommand)
                .BindClick(NewDemoAccountItemView, vm => vm.OpenDemoAccountCommand)
                .BindVisibilityFromCommandExecutability(NewLiveAccountItemView, vm => vm.OpenLiveAccountCommand)
                .BindVisibilityFromCommandExecutability(NewDemoAccountItemView, vm => vm.OpenDemoAccountCommand)
                .BindProperty(NewDemoAccountItemView, v => v.IsLinkIconVisible, vm => vm.IsCreateDemoAccountOpensWebPage, bindMode: MvxBindingMode.OneWay)
                .BindProperty(NewLiveAccountItemView, v => v.IsLinkIconVisible, vm => vm.IsCreateLiveAccountOpensWebPage, bindMode: MvxBindingMode.OneWay);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The portal title comes from the build configuration rather than localized strings,
            // and the cast assumes this build's configuration implements
            // IElronexBuildConfiguration.
            OpenMyElronexCommand.Title = ((IElronexBuildConfiguration)MobileBuildConfiguration.Instance).ElronexBrokerInfo.MyElronexInfo.Title;
            TradingAccountsItemView.Title = MobileStrings.Trading_Accounts;
            TradingAccountsItemView.Subtitle = MobileStrings.ManageAccountsView_EditAccountsNameAndVisibility;
            NewLiveAccountItemView.Title = MobileStrings.ManageAccountsView_NewLiveAccount;
            NewLiveAccountItemView.Subtitle = MobileStrings.ManageAccountsView_CreateNewLiveTradingAccount;
            NewDemoAccountItemView.Title = MobileStrings.ManageAccountsView_NewDemoAccount;
            NewDemoAccountItemView.Subtitle = MobileStrings.ManageAccountsView_CreateNewDemoTradingAccount;
        }
    }
}
