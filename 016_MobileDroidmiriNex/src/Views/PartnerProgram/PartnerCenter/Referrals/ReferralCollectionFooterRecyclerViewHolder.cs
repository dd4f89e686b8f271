/*
 * Draws the footer of the referral list with the totals for all referrals. Two text views show the
 * collection's total own and group monthly volumes, and a label is filled with the localized
 * "Total" string.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Referrals
{
    public class ReferralCollectionFooterRecyclerViewHolder : BaseRecyclerViewHolder<ReferralCollectionViewModel>
    {
        #region Constructors

        public ReferralCollectionFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The footer is bound to the whole ReferralCollectionViewModel, which is why it can read
        /// collection-wide totals that no single referral item carries.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ReferralCollectionViewModel>, ReferralCollectionViewModel> bindingSet)
        {
            var volumeTextView = view.FindViewById<TextView>(Resource.Id.MonthlyVolumeTextView);
            var groupMonthlyVolumeTextView = view.FindViewById<TextView>(Resource.Id.GroupMonthlyVolumeTextView);

            // No converter or format is given, so the totals appear in the form the view model
            // supplies them.
            bindingSet.BindText(volumeTextView, vm => vm.TotalMonthlyVolumeInUsd);
            bindingSet.BindText(groupMonthlyVolumeTextView, vm => vm.TotalGroupMonthlyVolumeInUsd);
        }

        /// <summary>
        /// The base localization runs first, then the footer's own label gets fixed text that no
        /// binding touches.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            view.FindViewById<TextView>(Resource.Id.TotalLabelTextView).Text = MobileStrings.Total;
        }

        #endregion
    }
}
