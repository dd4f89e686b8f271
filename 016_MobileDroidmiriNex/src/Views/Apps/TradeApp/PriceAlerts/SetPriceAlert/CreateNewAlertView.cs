/*
 * Hosts the create-alert form in a full-screen fragment. The embedded content view gets
 * ContentViewModel as its data context, so its own bindings run against that nested view model. A
 * small progress bar is visible while IsLoading is set.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    public class CreateNewAlertView : BaseFullScreenFragment<CreateNewAlertViewModel>
    {
        /// <summary>
        /// Found through the fragment's View on each access, so it is available only after the
        /// layout has been created.
        /// </summary>
        private CreateNewAlertContentView ContentView => View.FindViewById<CreateNewAlertContentView>(Resource.Id.priceAlertCreateNewAlertContentView);
        private SmallProgressBar ProgressBar => this.FindViewById<SmallProgressBar>(Resource.Id.priceAlertCreateNewAlertProgressBar);

        protected override int LayoutId => Resource.Layout.PriceAlertsCreateNewAlertLayout;

        protected override void CreateBindings(Android.Views.View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<CreateNewAlertViewModel>, CreateNewAlertViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(ContentView, vm => vm.ContentViewModel);
            bindingSet.BindVisibility(ProgressBar, vm => vm.IsLoading);
        }
    }
}
