/*
 * Shows a single-line text prompt as an AlertDialog and reports the entered text through a task.
 * Show builds the dialog on the UI thread. The OK button stays enabled only while the validator
 * reports no error for the current text. OK, Cancel and the view leaving its window each complete
 * the task through TrySetResult, which unhooks handlers and dismisses only for the first result.
 * The completion source is created once per object, so a second Show on the same instance cannot
 * report a new result.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Text;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public class InputDialog
    {
        private readonly ILogger _logger = LoggerFactory.GetClassLogger("InputDialog");
        
        private readonly InputDialogOptions _options;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        private AlertDialog _alertDialog;
        private string _currentText;
        private EditText _editText;
        private LinearLayout _frameLayout;

        private readonly TaskCompletionSource<DialogResult<string>> _taskCompletionSource = new TaskCompletionSource<DialogResult<string>>();

        public InputDialog(InputDialogOptions options, IUIThreadDispatcher uiThreadDispatcher)
        {
            _options = options;
            _uiThreadDispatcher = uiThreadDispatcher;
            // The default text seeds both the edit box and the value OK returns if the user never
            // types.
            _currentText = options.DefaultInputText;
        }

        /// <summary>
        /// The activity is resolved from the container on every access, so it may be null when no
        /// main activity exists at that moment.
        /// </summary>
        [CanBeNull]
        private static Activity CurrentActivity => Resolver.Instance.Resolve<IUIThreadMainActivityProvider>().MainActivity;

        public Task<DialogResult<string>> Show()
        {
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                if (CurrentActivity == null)
                {
                    // Without an activity no dialog can be built, so the task fails at once and
                    // Show returns it already completed.
                    _taskCompletionSource.SetResult(DialogResult.Fail<string>());
                    _logger.Error("InputDialog. Current activity is null in the moment of dialog showing");
                    return;
                }

                var views = CreateInnerView();

                _alertDialog = new AlertDialog.Builder(CurrentActivity)
                    .SetTitle(_options.Title)
                    .SetView(views)
                    .SetPositiveButton(_options.OkButton, OnOkClick)
                    .SetNegativeButton(_options.CancelButton, OnCancelClick)
                    .Show();

                // These calls come after the builder's Show because the OK button only exists once
                // the dialog is shown. Validating here disables OK when the default text is
                // already invalid.
                _editText.SelectAll();
                UpdateOkButtonState();
            });
            return _taskCompletionSource.Task;
        }

        private LinearLayout CreateInnerView()
        {
            LinearLayout panel = CreateInnerViewHolder();

            // The description view is added only when the text has characters, so the edit box is
            // otherwise the panel's only child.
            if (_options.Description.HasChars())
                panel.AddView(CreateDescriptionTextView(CurrentActivity));

            _editText = CreateEditTextView(CurrentActivity);
            panel.AddView(_editText);
            return panel;
        }

        private void UpdateOkButtonState()
        {
            _alertDialog.GetButton((int)DialogButtonType.Positive).Enabled = ValidateText(_currentText);
        }

        private LinearLayout CreateInnerViewHolder()
        {
            int sizeInDp = 10.DpToPx();
            _frameLayout = new LinearLayout(CurrentActivity)
            {
                Orientation = Orientation.Vertical
            };
            _frameLayout.SetPaddingRelative(sizeInDp, sizeInDp, sizeInDp, sizeInDp);
            // Detaching covers a dialog that closes without a button press, and it fails the task.
            _frameLayout.ViewDetachedFromWindow += OnDetached;
            return _frameLayout;
        }

        private void OnDetached(object sender, View.ViewDetachedFromWindowEventArgs e)
        {
            _logger.Info(nameof(OnDetached));
            
            TrySetResult(DialogResult.Fail<string>());
        }
        
        private EditText CreateEditTextView(Activity activity)
        {
            // Text is set in the initializer before TextChanged is subscribed, so no change event
            // runs before _alertDialog exists.
            var editText = new EditText(activity) {Text = _currentText};
            editText.SetRawInputType(InputTypes.ClassText);
            editText.SetSingleLine();
            editText.TextChanged += OnTextChanged;
            return editText;
        }

        private void OnOkClick(object sender, DialogClickEventArgs e)
        {
            _logger.Info(nameof(OnOkClick));
            TrySetResult(DialogResult.Success(_currentText));
        }
        
        private void OnCancelClick(object sender, DialogClickEventArgs e)
        {
            _logger.Info(nameof(OnCancelClick));
            TrySetResult(DialogResult.Fail<string>());
        }

        private void TrySetResult(DialogResult<string> dialogResult)
        {
            // Handlers are removed before Dismiss, so the detach that closing causes does not
            // re-enter through OnDetached.
            Unsubscribe();
            // Only the first result wins. Later calls neither change the result nor dismiss the
            // dialog again.
            if (_taskCompletionSource.TrySetResult(dialogResult))
            {
                _alertDialog.Dismiss();
            }
        }

        private void Unsubscribe()
        {
            _editText.TextChanged -= OnTextChanged;
            _frameLayout.ViewDetachedFromWindow -= OnDetached;
        }

        private bool ValidateText(string value)
        {
            // A null error message means the text is valid, and any non-null string, even an empty
            // one, keeps OK disabled.
            return _options.Validator.GetErrorMessage(value) == null;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // The current text is kept in step with the edit box, so OK returns exactly what was
            // last typed.
            _currentText = ((EditText)sender).Text;
            UpdateOkButtonState();
        }

        private TextView CreateDescriptionTextView(Activity activity)
        {
            var descriptionTextView = new TextView(activity);
            descriptionTextView.SetText(_options.Description, TextView.BufferType.Normal);
            descriptionTextView.Gravity = GravityFlags.Start;
            descriptionTextView.SetTextSize(Android.Util.ComplexUnitType.Sp, 14);

            return descriptionTextView;
        }
    }
}
