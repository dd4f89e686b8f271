/*
 * Hosts the partner history tab. It inflates TabPartnerHistoryView, gives the
 * DecoratedRecyclerView factories for item and header holders, then binds the deal list as items
 * and the tab's own view model as the header's data context.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.History
{
    public class PartnerHistoryTabView : TabFragment<PartnerHistoryTabViewModel>
    {
        #region Properties

        protected override int LayoutId => Resource.Layout.TabPartnerHistoryView;

        #endregion

        #region Overrides

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<PartnerHistoryTabViewModel>, PartnerHistoryTabViewModel> bindingSet)
        {
            // Bindings set up by the base fragment are kept, and the list bindings are added on
            // top of them.
            base.CreateBindings(view, bindingSet);

            var recyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.HistoryRecyclerView);
            // The creators are set before ItemsSource is bound, so the list has holder factories
            // by the time items arrive.
            recyclerView.SetViewHolderCreator((itemView, context) => new PartnerHistoryRecyclerViewHolder(itemView, context));
            recyclerView.SetHeaderViewHolderCreator((itemView, context) => new PartnerHistoryHeaderRecyclerViewHolder(itemView, context));

            bindingSet.Bind(recyclerView).For(v => v.ItemsSource).To(vm => vm.Deals);
            // Binding the header to vm => vm hands the whole tab view model to the header holder,
            // not one deal.
            bindingSet.Bind(recyclerView).For(v => v.HeaderDataContext).To(vm => vm);
        }

        #endregion
    }
}
