/*
 * An editable field that holds a TimeSpan. A click opens a DecoratedTimePicker seeded with
 * DialogTitle and the current Time. A successful result is assigned to Time, which raises
 * TimeChanged only when the value actually changes.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.ViewModels.Services.Dialogs;
using EventArgsValueChanged = System.EventArgs;
using EventHandlerValueChanged = System.EventHandler;
using TimeSpan = System.TimeSpan;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mobile.droid.ctrader.views.controls.TimeEditText")]
    public class TimeEditText : DialogEditText
    {
        private TimeSpan _timeTime;

        public TimeEditText(Context context, IAttributeSet attrs)
          : base(context, attrs)
        {
        }

        /// <summary>
        /// The constructor the runtime uses when it wraps an existing Java instance.
        /// </summary>
        public TimeEditText(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public TimeSpan Time
        {
            get => _timeTime;
            set
            {
                // Equal values return early, so TimeChanged fires only when the time really
                // changes.
                if (_timeTime == value)
                {
                    return;
                }

                _timeTime = value;
                TimeChanged?.Invoke(this, EventArgsValueChanged.Empty);
            }
        }

        public event EventHandlerValueChanged TimeChanged;

        /// <summary>
        /// Cancelled or failed dialog results leave Time unchanged. The picker is disposed only
        /// after the awaited result comes back.
        /// </summary>
        protected override async void OnClick(object sender, EventArgs e)
        {
            using (var datePicker = new DecoratedTimePicker(Context))
            {
                DialogResult<TimeSpan> selectedDate = await datePicker.ShowAsync(DialogTitle, Time);
                if (selectedDate.IsSuccess)
                {
                    Time = selectedDate.Value;
                }
            }
        }
    }
}
