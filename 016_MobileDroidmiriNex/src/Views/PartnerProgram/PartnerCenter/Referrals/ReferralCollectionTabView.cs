/*
 * Hosts the referral tab. It inflates TabReferralCollectionView and installs holder factories for
 * items, header and footer on a DecoratedRecyclerView. It then binds the referral list as items
 * and the tab's view model as the context of both header and footer.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Referrals
{
    public class ReferralCollectionTabView : TabFragment<ReferralCollectionViewModel>
    {
        #region Properties

        protected override int LayoutId => Resource.Layout.TabReferralCollectionView;

        #endregion

        #region Overrides

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ReferralCollectionViewModel>, ReferralCollectionViewModel> bindingSet)
        {
            // Bindings from the base fragment come first, and the list bindings are added after
            // them.
            base.CreateBindings(view, bindingSet);

            var recyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.ReferralsRecyclerView);
            // Each role gets its own holder type: one per referral, a header with column titles,
            // and a footer with the collection totals.
            recyclerView.SetViewHolderCreator((itemView, context) => new ReferralCollectionRecyclerViewHolder(itemView, context));
            recyclerView.SetHeaderViewHolderCreator((itemView, context) => new ReferralCollectionHeaderRecyclerViewHolder(itemView, context));
            recyclerView.SetFooterViewHolderCreator((itemView, context) => new ReferralCollectionFooterRecyclerViewHolder(itemView, context));

            // The header and the footer both receive the whole view model. The footer needs it for
            // TotalMonthlyVolumeInUsd and TotalGroupMonthlyVolumeInUsd, which sit on the
            // collection rather than on any single referral.
            bindingSet.BindHeaderContext(recyclerView, vm => vm);
            bindingSet.BindItemsSource(recyclerView, vm => vm.Referrals);
            bindingSet.BindFooterContext(recyclerView, vm => vm);
        }

        #endregion
    }
}
