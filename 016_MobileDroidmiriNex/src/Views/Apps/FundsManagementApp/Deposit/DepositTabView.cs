/*
 * Shows the deposit tab, which holds a live and a demo deposit view. Each child gets its own child
 * view model as data context. EnvironmentType controls visibility: Live shows only the live view
 * and Demo only the demo view.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Common.Domain.Account;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Deposit
{
    public class DepositTabView : TabFragment<IDepositTabViewModel>
    {
        #region Properties

        protected override int LayoutId => Resource.Layout.DepositTabView;
        
        private FundsManagementLiveView DepositLiveView => 
            FindViewById<FundsManagementLiveView>(Resource.Id.DepositLiveView);
        
        private DepositDemoView DepositDemoView => 
            FindViewById<DepositDemoView>(Resource.Id.DepositDemoView);
        
        #endregion
        
        #region Methods
        
        /// <summary>
        /// The visibility converters test each view on its own. So any EnvironmentType other than
        /// Live or Demo hides both views, and neither environment can show both at once.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IDepositTabViewModel>, IDepositTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            bindingSet
                .BindDataContext(DepositLiveView, vm => vm.DepositLiveViewModel)
                .BindDataContext(DepositDemoView, vm => vm.DepositDemoViewModel)
                .BindVisibility(DepositLiveView, vm => vm.EnvironmentType, t => t == EnvironmentType.Live)
                .BindVisibility(DepositDemoView, vm => vm.EnvironmentType, t => t == EnvironmentType.Demo);
        }
        
        #endregion
    }
}
