/*
 * Content view for a payment-failure dialog. It fills in a localized title, body and button texts.
 * It reports the pressed button by completing the given task source with OpenChat, TryAgain or
 * Deposit. The chat button is visible only when chatting with the broker is enabled. The hosting
 * dialog must be handed over through SetDialog so a press can dismiss it. Without it the result is
 * still set, but the dialog stays open.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Color = Android.Graphics.Color;

using System;
using System.Threading.Tasks;

using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Views.Controls {
    public class OpenPaymentFailDialog : FrameLayout {
        private readonly TaskCompletionSource<OpenPaymentFailDialogResult?> _taskCompletionSource;
        private IDialogInterface _dialogInterface;

        public OpenPaymentFailDialog(
            Context context,
            TaskCompletionSource<OpenPaymentFailDialogResult?> taskCompletionSource,
            bool isChatWithBrokerEnabled)
            : base(context) {
            _taskCompletionSource = taskCompletionSource;

            LayoutInflater.From(context).Inflate(Resource.Layout.open_payment_fail_dialog, this, true);

            FindViewById<TextView>(Resource.Id.titleTextView).Text = LocalizedStrings.MobileStrings.PaymentFailDialog_Title;
            FindViewById<TextView>(Resource.Id.contentTextView).Text = LocalizedStrings.MobileStrings.PaymentFailDialog_Content;
            var depositButton = FindViewById<Button>(Resource.Id.depositButton);
            var tryAgainButton = FindViewById<Button>(Resource.Id.tryAgainButton);
            var openChatWithBrokerButton = FindViewById<Button>(Resource.Id.openChatWithBrokerButton);

            openChatWithBrokerButton.Text = LocalizedStrings.MobileStrings.OpenPaymentFailDialog_OpenChatWithBroker;
            openChatWithBrokerButton.Visibility = isChatWithBrokerEnabled ? ViewStates.Visible : ViewStates.Gone;
            openChatWithBrokerButton.Click += OnOpenChatButtonClick;

            depositButton.Text = LocalizedStrings.MobileStrings.PaymentFailDialog_DepositViewBankWire;
            depositButton.Click += OnDepositButtonClick;

            tryAgainButton.Text = LocalizedStrings.MobileStrings.TryAgain;
            tryAgainButton.Click += OnTryAgainButtonClick;
        }

        private void OnOpenChatButtonClick(object sender, EventArgs e) {
            // The result is set before dismissal, so the awaiting caller gets the choice whether
            // or not a dialog has been attached.
            _taskCompletionSource.SetResult(OpenPaymentFailDialogResult.OpenChat);
            _dialogInterface?.Dismiss();
        }

        private void OnTryAgainButtonClick(object sender, EventArgs e) {
            _taskCompletionSource.SetResult(OpenPaymentFailDialogResult.TryAgain);
            _dialogInterface?.Dismiss();
        }

        private void OnDepositButtonClick(object sender, EventArgs e) {
            _taskCompletionSource.SetResult(OpenPaymentFailDialogResult.Deposit);
            _dialogInterface?.Dismiss();
        }

        /// <summary>
        /// Call this after creating the dialog that hosts this view; it is the only way the buttons
        /// can close it.
        /// </summary>
        public void SetDialog(IDialogInterface dialogInterface) {
            _dialogInterface = dialogInterface;
        }
    }
}
