/*
 * Builds the header row of the referral list. It only writes localized column titles for account,
 * own volume and second-level volume into three text views; nothing here binds to the view model.
 */
using Android.Views;
using Android.Widget;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Referrals
{
    public class ReferralCollectionHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IReferralCollectionViewModel>
    {
        #region Constructors

        public ReferralCollectionHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Runs the base localization first, then overwrites the three column titles. Their order
        /// matches the login, monthly volume and group monthly volume columns of each referral row.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            view.FindViewById<TextView>(Resource.Id.AccountTextView).Text = MobileStrings.Account;
            view.FindViewById<TextView>(Resource.Id.OwnVolumeTextView).Text = MobileStrings.OwnVolumeLast30Days;
            view.FindViewById<TextView>(Resource.Id.SecondLevelVolumeTextView).Text = MobileStrings.SecondLevelVolumeLast30Days;
        }

        #endregion
    }
}
