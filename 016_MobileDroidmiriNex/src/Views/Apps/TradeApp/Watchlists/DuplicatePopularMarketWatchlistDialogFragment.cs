/*
 * Dialog shown for a read-only watchlist that lets the user copy it under a new name. The name
 * field binds to the view model's Name and the description text binds to Description. Cancel runs
 * CancelCommand and OK runs SubmitCommand. A touch outside the dialog is both allowed to cancel
 * and bound to CancelCommand, so dismissing the dialog that way runs the same command as pressing
 * Cancel.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.LocalizedStrings;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    public sealed class DuplicatePopularMarketWatchlistDialogFragment : BaseDialogFragment<IDuplicatePopularMarketWatchlistDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_duplicate_popular_market_watchlist;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<IDuplicatePopularMarketWatchlistDialogFragmentViewModel>, IDuplicatePopularMarketWatchlistDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(NameEditTextView, model => model.Name);
            bindingSet.BindText(DescriptionTextView, model => model.Description);
            bindingSet.BindClick(CancelButton, model => model.CancelCommand);
            bindingSet.BindClick(OkButton, model => model.SubmitCommand);
            // The binding target is named with nameof(TouchedOutside), so renaming that member
            // also updates the binding instead of breaking it silently.
            bindingSet.Bind(this).For(nameof(TouchedOutside)).To(vm => vm.CancelCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The header explains that the watchlist is read-only. The name field only gets a hint
            // here, because its value comes from the Name binding.
            HeaderTextView.Text = MobileStrings.DuplicatePopularMarketWatchlistDialogView_ThisWatchlistIsReadOnly;
            NameEditTextView.Hint = MobileStrings.DuplicatePopularMarketWatchlistDialogView_NewWatchlistName;
            CancelButton.Text = MobileStrings.Cancel;
            OkButton.Text = MobileStrings.OK;
        }

        private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.HeaderTextView);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.DescriptionTextView);
        private DecoratedEditText NameEditTextView => FindViewById<DecoratedEditText>(Resource.Id.NameEditTextView);
        private Button CancelButton => FindViewById<Button>(Resource.Id.CancelButton);
        private Button OkButton => FindViewById<Button>(Resource.Id.OkButton);

        protected override bool IsTouchOutsideCancelable { get; } = true;
    }
}
