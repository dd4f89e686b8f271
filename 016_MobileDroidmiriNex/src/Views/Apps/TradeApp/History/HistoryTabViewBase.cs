/*
 * Abstract base for history tabs, with one layout shared by every tab. It fills a recycler view
 * with header, item and footer holders and shows a progress bar while LoadingStatusViewModel
 * reports loading. A concrete tab only supplies its view model type, which must implement
 * IHistoryTabViewModel.
 */
using System.Linq.Expressions;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.History;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public abstract class HistoryTabViewBase<TViewModel> : TabFragment<TViewModel>
        where TViewModel : class, IHistoryTabViewModel
    {
        protected override int LayoutId => Resource.Layout.HistoryTabViewBase;

        public override InflatePriority InflatePriority => InflatePriority.Normal;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var recyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.HistoryListView);

            recyclerView.SetViewHolderCreator((itemView, context) =>
                new HistoryRecyclerViewHolder(itemView, context));

            recyclerView.SetHeaderViewHolderCreator((itemView, context) =>
              new HistoryHeaderRecyclerViewHolder(itemView, context));

            recyclerView.SetFooterViewHolderCreator((itemView, context) =>
              new HistoryFooterRecyclerViewHolder(itemView, context));

            // The header and footer contexts are the whole tab view model rather than a
            // sub-object, so their holders bind straight to tab properties, while each item holder
            // gets one entry of Items.
            bindingSet.BindHeaderContext(recyclerView, vm => vm)
                      .BindItemsSource(recyclerView, vm => vm.Items)
                      .BindFooterContext(recyclerView, vm => vm);

            bindingSet.BindVisibility(view.FindViewById(Resource.Id.ProgressBar), vm => vm.LoadingStatusViewModel.IsLoading);
        }
    }
}
