/*
 * Binds one editable row of the trading accounts list to an ITradingAccountViewModel: title,
 * subtitle, an account-name field with its validation error, a hide/show toggle and a swap-free
 * marker. An edit ends when the keyboard's Done action is pressed or when the name field loses
 * focus. Either one raises AccountNameEditCompleted, and the binding on that event invokes
 * UpdateAccountNameCommand. Editor listeners are added in OnAttachedToWindow and removed in
 * OnDetachedFromWindow, so they exist only while the row is attached.
 */
using System;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class TradingAccountViewHolder : BaseRecyclerViewHolder<ITradingAccountViewModel>
    {
        /// <summary>
        /// CreateBindings binds this event to UpdateAccountNameCommand, so each time it is raised
        /// the command is triggered. Nothing else in this class subscribes to it.
        /// </summary>
        public event EventHandler AccountNameEditCompleted;

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);
        private TextView SubtitleTextView => FindViewById<TextView>(Resource.Id.SubtitleTextView);
        private TextView HiddenDescriptionTextView => FindViewById<TextView>(Resource.Id.HiddenDescriptionTextView);
        private TextInputLayout AccountNameTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.AccountNameTextInputLayout);
        private AppCompatEditText AccountNameAppCompatEditText => FindViewById<AppCompatEditText>(Resource.Id.AccountNameAppCompatEditText);
        private Button ToggleIsHiddenButton => FindViewById<Button>(Resource.Id.ToggleIsHiddenButton);
        private AppCompatImageView SwapFreeImageView => FindViewById<AppCompatImageView>(Resource.Id.swapFreeImageView);

        public TradingAccountViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ITradingAccountViewModel>, ITradingAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(SubtitleTextView, vm => vm.Subtitle)
                .BindText(AccountNameAppCompatEditText, vm => vm.AccountName)
                .BindProperty(AccountNameTextInputLayout, v => v.Error, vm => vm.Errors["AccountName"], bindMode: MvxBindingMode.OneWay)
                .BindProperty(AccountNameTextInputLayout, v => v.ErrorEnabled, vm => vm.Errors["AccountName"], NullOrEmptyStringToFalseOtherwiseToTrueConverter.Instance, bindMode: MvxBindingMode.OneWay)
                .BindProperty(this, nameof(AccountNameEditCompleted), vm => vm.UpdateAccountNameCommand)
                .BindInvertedVisibility(AccountNameTextInputLayout, vm => vm.IsHidden)
                .BindVisibility(HiddenDescriptionTextView, vm => vm.IsHidden)
                .BindText(ToggleIsHiddenButton, vm => vm.IsHidden, isHidden => isHidden ? MobileStrings.ShowAccount : MobileStrings.HideAccount)
                .BindClick(ToggleIsHiddenButton, vm => vm.ToggleIsHiddenCommand)
                .BindVisibility(SwapFreeImageView, vm => vm.IsSwapFree);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Subscribing on attach and unsubscribing on detach keeps one handler of each kind
            // while the holder is attached. Without the removal, a recycled holder that is
            // attached again would raise the event several times per edit.
            AccountNameAppCompatEditText.FocusChange += OnAccountNameAppCompatEditTextFocusChange;
            AccountNameAppCompatEditText.EditorAction += OnAccountNameAppCompatEditTextEditorAction;
        }

        private void OnAccountNameAppCompatEditTextEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == ImeAction.Done)
            {
                OnAccountNameEditCompleted();
            }
        }

        private void OnAccountNameAppCompatEditTextFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // Gaining focus does not end an edit; only losing focus does. Pressing Done and later
            // leaving the field each raise the event.
            if (e.HasFocus)
            {
                return;
            }

            OnAccountNameEditCompleted();
        }

        public override void OnDetachedFromWindow()
        {
            AccountNameAppCompatEditText.FocusChange -= OnAccountNameAppCompatEditTextFocusChange;
            AccountNameAppCompatEditText.EditorAction -= OnAccountNameAppCompatEditTextEditorAction;

            base.OnDetachedFromWindow();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            AccountNameTextInputLayout.HelperText = MobileStrings.SetCustomNameForYourAccount;
            AccountNameTextInputLayout.Hint = MobileStrings.AccountName;
            HiddenDescriptionTextView.Text = MobileStrings.YouChoseToHideThisAccountFromYourAccountsList;
        }

        protected virtual void OnAccountNameEditCompleted()
        {
            AccountNameEditCompleted?.Invoke(this, EventArgs.Empty);
        }
    }
}
