/*
 * Wraps an Android time picker dialog so callers can await the user's choice as a task. The
 * constructor builds one 24-hour dialog and routes its time-set and cancel callbacks through
 * listener wrappers into two handlers. ShowAsync resets the dialog's time and title, swaps in a
 * fresh completion source, shows the dialog and returns that source's task. One of the handlers
 * later completes the task, and only the latest request is ever pending.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Java.Lang;
using Mobile.ViewModels.Services.Dialogs;
using TimePickerDialog = Android.App.TimePickerDialog;
using Mobile.Droid.miriNex.Views.Controls.JavaCallbacks;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class DecoratedTimePicker : Java.Lang.Object
    {
        #region Fields

        private readonly OnTimeSetListenerWrapper _onTimeSetListenerWrapper = new OnTimeSetListenerWrapper();
        private readonly OnCancelListenerEventWrapper _onCancelListenerEventWrapper = new OnCancelListenerEventWrapper();
        private readonly TimePickerDialog _timePickerDialog;
        /// <summary>
        /// Replaced on every ShowAsync call and null until the first one, so callbacks that fire
        /// earlier do nothing.
        /// </summary>
        private TaskCompletionSource<DialogResult<TimeSpan>> _completionSource;

        #endregion Fields

        #region Ctor

        public DecoratedTimePicker(Context context)
        {
            _onTimeSetListenerWrapper.TimeSet += OnTimeSet;
            _onCancelListenerEventWrapper.Canceled += OnCanceled;

            // Hour and minute start at zero because ShowAsync sets the real time before each show;
            // the final true selects 24-hour mode.
            _timePickerDialog = new TimePickerDialog(
                context,
                _onTimeSetListenerWrapper,
                0,
                0,
                true);
            _timePickerDialog.SetOnCancelListener(_onCancelListenerEventWrapper);
        }

        #endregion Ctor

        #region Methods

        private void OnCanceled(object sender, EventArgs e)
        {
            // A cancel completes the task with a false flag and a zero time rather than faulting
            // or cancelling it.
            var result = new DialogResult<TimeSpan>(false, default(TimeSpan));
            _completionSource?.TrySetResult(result);
        }

        private void OnTimeSet(object sender, TimeSpan e)
        {
            var result = new DialogResult<TimeSpan>(true, e);
            // TrySetResult ignores a second completion, so a late callback after the task has
            // finished has no effect.
            _completionSource?.TrySetResult(result);
        }

        #endregion Methods

        #region Public Methods

        public Task<DialogResult<TimeSpan>> ShowAsync(string title, TimeSpan time)
        {
            _timePickerDialog.UpdateTime(time.Hours, time.Minutes);

            // When HasChars is false, as for the empty title from the one-argument overload, the
            // dialog keeps whatever title an earlier call set.
            if (title.HasChars())
            {
                _timePickerDialog.SetTitle(title);
            }

            // A task still pending from an earlier call is cancelled, so its awaiter gets a
            // TaskCanceledException instead of waiting forever.
            _completionSource?.TrySetCanceled();
            _completionSource = new TaskCompletionSource<DialogResult<TimeSpan>>();

            _timePickerDialog.Show();

            return _completionSource.Task;
        }

        public Task<DialogResult<TimeSpan>> ShowAsync(TimeSpan time)
        {
            return ShowAsync(string.Empty, time);
        }

        #endregion Public Methods

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                // The handlers are detached before the dialog is disposed, so the wrappers no
                // longer reference this instance.
                _onTimeSetListenerWrapper.TimeSet -= OnTimeSet;
                _onCancelListenerEventWrapper.Canceled -= OnCanceled;

                _timePickerDialog.Dispose();
            }
        }

        #endregion IDisposable
    }
}
