/*
 * Shows a deal's details as a full-screen list whose rows come from DetailsItems, with a progress
 * view in place while loading. InfoItemTemplateSelector chooses each row's layout. Visibility
 * follows two separate view-model flags: IsInitialized for the list and IsNeedToShowSpinner for
 * the spinner.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Details;
using Mobile.ViewModels.Apps.TradeApp.History;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class DealDetailsView : BaseFullScreenFragment<DealDetailsViewModel>
    {
        /// <summary>
        /// Both properties call FindViewById on every access and do not cache, so they find the
        /// controls only once LayoutId has been inflated.
        /// </summary>
        private DecoratedRecyclerView DealDetailsRecyclerView => this.FindViewById<DecoratedRecyclerView>(Resource.Id.dealDetailsRecyclerView);
        private View ProgressBar => this.FindViewById<View>(Resource.Id.dealDetailsProgressBar);

        protected override int LayoutId => Resource.Layout.ApplicationDealDetailsView;

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<DealDetailsViewModel>, DealDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The selector is assigned directly, before the items source binding in the set, so
            // rows are built with it.
            DealDetailsRecyclerView.ItemTemplateSelector = new InfoItemTemplateSelector();
            bindingSet.BindItemsSource(DealDetailsRecyclerView, vm => vm.DetailsItems)
                .BindVisibility(DealDetailsRecyclerView, vm => vm.IsInitialized)
                .BindVisibility(ProgressBar, vm => vm.IsNeedToShowSpinner);
        }
    }
}
