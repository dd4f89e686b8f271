/*
 * Renders one bonus row from a BonusViewModel by binding its date, type, amount and optional note
 * to text views. The date and type go through converters before they are displayed. The note's
 * visibility and text are chained on the same binding set and share one source.
 */
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses
{
    public class BonusesRecyclerViewHolder : BaseRecyclerViewHolder<BonusViewModel>
    {
        public BonusesRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<BonusViewModel>, BonusViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // This binding reads Date.Value. The format string puts the 24-hour time first,
            // followed by the day, month and four-digit year, separated by dots.
            bindingSet.BindText(DateTextView,
                vm => vm.Date.Value,
                StringFormatConverter.Instance,
                "{0:HH:mm dd.MM.yyyy}");

            bindingSet.BindText(TypeTextView,
                vm => vm.Type,
                BonusTypeToStringConverter.Instance);

            // The visibility and the text of the note view both come from ExternalNote, so any
            // change to that property updates them together. Visibility passes through the
            // converter, while the text is bound as-is.
            bindingSet.BindVisibility(ExternalNoteTextView,
                vm => vm.ExternalNote,
                NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance).BindText(ExternalNoteTextView,
                vm => vm.ExternalNote);

            // AmountText is bound without a converter, so any formatting of the amount comes from
            // the view model.
            bindingSet.BindText(AmountTextView,
                vm => vm.AmountText);
        }

        private TextView DateTextView => FindViewById<TextView>(Resource.Id.dateTextView);
        private TextView TypeTextView => FindViewById<TextView>(Resource.Id.typeTextView);
        private TextView AmountTextView => FindViewById<TextView>(Resource.Id.amountTextView);
        private TextView ExternalNoteTextView => FindViewById<TextView>(Resource.Id.externalNoteTextView);
    }
}
