/*
 * Withdrawal tab holding both a live web view and a demo form. It gives each one its own child
 * view model as data context and shows the one whose environment matches EnvironmentType.
 */
namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Withdrawal
{
    using Android.OS;
    using Android.Views;
    using Common.Domain.Account;
    using MvvmCross.Binding.BindingContext;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;

    public class WithdrawalTabView : TabFragment<IWithdrawalTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_withdrawal_tab;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IWithdrawalTabViewModel>, IWithdrawalTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each visibility predicate tests one environment: Live shows only the web view, Demo
            // shows only the form, and for any other value both predicates are false.
            bindingSet
                .BindDataContext(WithdrawalLiveView, vm => vm.WithdrawalLiveViewModel)
                .BindDataContext(WithdrawalDemoView, vm => vm.WithdrawalDemoViewModel)
                .BindVisibility(WithdrawalLiveView,
                    vm => vm.EnvironmentType,
                    t => t == EnvironmentType.Live)
                .BindVisibility(WithdrawalDemoView,
                    vm => vm.EnvironmentType,
                    t => t == EnvironmentType.Demo);
        }

        private FundsManagementLiveView WithdrawalLiveView => FindViewById<FundsManagementLiveView>(Resource.Id.withdrawalLiveView);

        private WithdrawalDemoView WithdrawalDemoView => FindViewById<WithdrawalDemoView>(Resource.Id.withdrawalDemoView);
    }
}
