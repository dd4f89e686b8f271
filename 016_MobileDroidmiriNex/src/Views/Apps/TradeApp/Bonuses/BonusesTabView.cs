/*
 * Hosts the bonuses tab as a fragment holding a decorated recycler list and a progress bar.
 * CreateBindings first gives the list a factory for each of its three holder kinds: header, row
 * and footer. It then binds the header and footer contexts to the whole tab view model and the
 * rows to Items. Finally it shows the progress bar while loading.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses
{
    public class BonusesTabView : TabFragment<BonusesTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.f_BonusesTab;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<BonusesTabViewModel>, BonusesTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            BonusesListView
                .SetHeaderViewHolderCreator((itemView, context) => new BonusesHeaderRecyclerViewHolder(itemView, context))
                .SetViewHolderCreator((itemView, context) => new BonusesRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new BonusesFooterRecyclerViewHolder(itemView, context));

            // The header and footer both receive vm itself rather than a child model. The footer
            // holder then reaches its totals through BonusesPageViewModel.
            bindingSet.BindHeaderContext(BonusesListView,
                vm => vm).BindItemsSource(
                BonusesListView,
                vm => vm.Items).BindFooterContext(
                BonusesListView,
                vm => vm);

            // The progress bar is found through the view passed to this method rather than through
            // a property like the list.
            bindingSet.BindVisibility(view.FindViewById(Resource.Id.progressBar),
                vm => vm.LoadingStatusViewModel.IsLoading);
        }

        private DecoratedRecyclerView BonusesListView => FindViewById<DecoratedRecyclerView>(Resource.Id.bonusesListView);
    }
}
