/*
 * Fills the header row of the rank list with localized titles for the rank and commission columns.
 * It adds no bindings, so both titles are fixed strings.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Refer
{
    public class RanksCollectionHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IReferTabViewModel>
    {
        public RanksCollectionHeaderRecyclerViewHolder(View itemView, global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
        { }

        /// <summary>
        /// The base Localize runs first, then each title is found by id. A missing id would make
        /// the Text assignment throw.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            var rankTitle = view.FindViewById<Android.Widget.TextView>(Resource.Id.rankTitle);
            rankTitle.Text = LocalizedStrings.MobileStrings.ReferralProgram_Rank;

            var commissionTitle = view.FindViewById<Android.Widget.TextView>(Resource.Id.commissionTitle);
            commissionTitle.Text = LocalizedStrings.MobileStrings.Commission;
        }
    }
}
