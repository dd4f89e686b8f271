/*
 * Displays one referral as a row of the referral list. Login, own monthly volume and group monthly
 * volume are bound to three text views that sit under the header's column titles.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Referrals
{
    public class ReferralCollectionRecyclerViewHolder : BaseRecyclerViewHolder<IReferralViewModel>
    {
        #region Constructors

        public ReferralCollectionRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, int? backgroundColorId = null)
            : base(itemView, context)
        {
        }

        #endregion

        #region Overrides
        
        /// <summary>
        /// All three views are looked up first and bound afterwards.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IReferralViewModel>, IReferralViewModel> bindingSet)
        {
            var loginTextView = view.FindViewById<TextView>(Resource.Id.LoginTextView);
            var monthlyVolumeTextView = view.FindViewById<TextView>(Resource.Id.MonthlyVolumeTextView);
            var groupMonthlyVolumeTextView = view.FindViewById<TextView>(Resource.Id.GroupMonthlyVolumeTextView);

            bindingSet.BindText(loginTextView, vm => vm.Login);
            // The USD volumes are bound without a converter, so the text is whatever form the
            // IReferralViewModel exposes, unlike the partner history rows, which format decimals.
            bindingSet.BindText(monthlyVolumeTextView, vm => vm.MonthlyVolumeInUsd);
            bindingSet.BindText(groupMonthlyVolumeTextView, vm => vm.GroupMonthlyVolumeInUsd);
        }

        #endregion
    }
}
