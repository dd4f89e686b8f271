/*
 * Fills the column header row of a partner history list. The account, volume, reward and asset
 * headers get fixed localized strings once, in Localize. The execution-time header is bound to the
 * tab view model instead. The row takes the tab's view model type rather than a single history
 * item's.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.History
{
    public class PartnerHistoryHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IPartnerHistoryTabViewModel>
    {
        public PartnerHistoryHeaderRecyclerViewHolder(View itemView, global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// The base Localize runs first, then each header is found by id and given its string. All
        /// four ids must exist in the inflated header layout; a null lookup would make the Text
        /// assignment throw.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            var accountHeaderTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.accountHeaderTextView);
            accountHeaderTextView.Text = LocalizedStrings.MobileStrings.Account;

            var volumeHeaderTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.volumeHeaderTextView);
            volumeHeaderTextView.Text = LocalizedStrings.MobileStrings.Volume;

            var rewardHeaderTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.rewardHeaderTextView);
            rewardHeaderTextView.Text = LocalizedStrings.MobileStrings.PartnerHistoryHeaderRecyclerViewHolder_RewardHeader;

            var assetHeaderTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.assetHeaderTextView);
            assetHeaderTextView.Text = LocalizedStrings.MobileStrings.PartnerHistoryHeaderRecyclerViewHolder_AssetHeader;

        }
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IPartnerHistoryTabViewModel>, IPartnerHistoryTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var executionTimeHeaderTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.executionTimeHeaderTextView);
            // This header is bound rather than localized, so its title comes from the view model's
            // DealExecutionTimeColumnHeader and not from the string table.
            bindingSet.BindText(executionTimeHeaderTextView, model => model.DealExecutionTimeColumnHeader);
        }
    }
}
