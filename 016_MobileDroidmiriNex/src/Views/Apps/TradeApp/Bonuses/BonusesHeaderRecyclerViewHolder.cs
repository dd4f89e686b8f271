/*
 * Labels the columns above the bonus rows with localized captions for date, type and amount. It
 * has no view model and no bindings; its only work is done in Localize after the base step.
 */
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Android.Widget;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses
{
    public class BonusesHeaderRecyclerViewHolder : BaseRecyclerViewHolder
    {
        public BonusesHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            ColumnHeaderDate.Text = MobileStrings.Date;
            ColumnHeaderType.Text = MobileStrings.Type;
            ColumnHeaderAmount.Text = MobileStrings.Amount;
        }

        /// <summary>
        /// Each of these properties looks up its view by id on every read. The ids must exist in
        /// the header layout that this holder is built from.
        /// </summary>
        private TextView ColumnHeaderDate => FindViewById<TextView>(Resource.Id.columnHeaderDateTextView);
        private TextView ColumnHeaderType => FindViewById<TextView>(Resource.Id.columnHeaderTypeTextView);
        private TextView ColumnHeaderAmount => FindViewById<TextView>(Resource.Id.columnHeaderAmountTextView);
    }
}
