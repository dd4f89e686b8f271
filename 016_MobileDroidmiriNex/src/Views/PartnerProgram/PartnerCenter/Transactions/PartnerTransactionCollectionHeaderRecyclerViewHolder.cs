/*
 * Fills in the localized column captions for the header row of the partner transaction list, after
 * the base holder's own localization has run.
 */
using Android.Widget;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using System;
using System.Linq.Expressions;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Transactions
{
    public class PartnerTransactionCollectionHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IPartnerTransactionCollectionViewModel>
    {
        public PartnerTransactionCollectionHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            var balanceLabel = view.FindViewById<TextView>(Resource.Id.balance_textView);

            // The balance label is optional: it is set only when the inflated header layout
            // contains it.
            if (balanceLabel != null)
                balanceLabel.Text = MobileStrings.ID;

            // These four lookups are used without a null check, so the header layout must contain
            // each of these ids or a NullReferenceException is thrown.
            view.FindViewById<TextView>(Resource.Id.time_label).Text = MobileStrings.Date;
            view.FindViewById<TextView>(Resource.Id.type_label).Text = MobileStrings.Type;
            view.FindViewById<TextView>(Resource.Id.volume_label).Text = MobileStrings.Amount;
            view.FindViewById<TextView>(Resource.Id.note_label).Text = MobileStrings.Note;
        }
    }
}
