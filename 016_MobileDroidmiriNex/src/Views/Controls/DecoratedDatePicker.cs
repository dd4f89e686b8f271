/*
 * Wraps a DatePickerDialog in a task-returning API: ShowAsync sets the date and title, shows the
 * dialog and returns a task that the date-set and cancel listener wrappers complete. A confirmed
 * date gives a successful DialogResult, and cancelling gives an unsuccessful one with a default
 * date. Each ShowAsync replaces the pending completion source and cancels the earlier task.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Core.Framework.Extension.Extensions;
using Java.Lang;
using Mobile.Droid.miriNex.Views.Controls.JavaCallbacks;
using Mobile.ViewModels.Services.Dialogs;
using AppCompatContextThemeWrapper = AndroidX.AppCompat.View.ContextThemeWrapper;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class DecoratedDatePicker : Java.Lang.Object
    {
        private readonly DatePickerDialog _datePickerDialog;
        
        /// <summary>
        /// Null until the first ShowAsync; after that it holds the task for the dialog currently
        /// shown.
        /// </summary>
        private TaskCompletionSource<DialogResult<DateTime>>? _completionSource;
        private readonly OnCancelListenerEventWrapper _onCancelListenerEventWrapper = new OnCancelListenerEventWrapper();
        private readonly OnDateSetListenerWrapper _onDateSetListenerWrapper = new OnDateSetListenerWrapper();

        public DecoratedDatePicker(Context context, bool isCalendarDatePickerMode)
        {
            _onDateSetListenerWrapper.DateSet += OnDateSet;
            _onCancelListenerEventWrapper.Canceled += OnCanceled;
            if (isCalendarDatePickerMode)
            {
                // In calendar mode the context is swapped for one themed with
                // DatePickerCalendarTheme before the dialog is built.
                context = new AppCompatContextThemeWrapper(context, Resource.Style.DatePickerCalendarTheme);
            }
            // ShowAsync sets the shown date with UpdateDate before every show.
            _datePickerDialog = new DatePickerDialog(context, _onDateSetListenerWrapper, 1970, 1, 1);
            _datePickerDialog.SetOnCancelListener(_onCancelListenerEventWrapper);
        }

        private void OnCanceled(object? sender, EventArgs e)
        {
            // TrySetResult ignores a source that is already complete, for example when the date
            // was set first.
            _completionSource?.TrySetResult(new DialogResult<DateTime>(false, default));
        }

        private void OnDateSet(object? sender, DateTime e)
        {
            _completionSource?.TrySetResult(new DialogResult<DateTime>(true, e));
        }

        public Task<DialogResult<DateTime>> ShowAsync(string title, DateTime date)
        {
            _datePickerDialog.UpdateDate(date);
            if (title.HasChars())
            {
                _datePickerDialog.SetTitle(title);
            }

            // Anyone awaiting an earlier, unfinished call gets a cancelled task, which surfaces as
            // TaskCanceledException.
            _completionSource?.TrySetCanceled();
            _completionSource = new TaskCompletionSource<DialogResult<DateTime>>();
            _datePickerDialog.Show();
            return _completionSource.Task;
        }

        public Task<DialogResult<DateTime>> ShowAsync(DateTime date)
        {
            return ShowAsync(string.Empty, date);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                _onDateSetListenerWrapper.DateSet -= OnDateSet;
                _onCancelListenerEventWrapper.Canceled -= OnCanceled;
                _datePickerDialog.Dispose();
            }
        }
    }
}
