/*
 * Adapts Android dialog and picker callbacks into .NET events. Each class is a Java listener
 * object whose callback raises a C# event, so subscribers attach handlers instead of passing
 * delegates. With no subscribers, a callback does nothing.
 */
using System;
using Android.App;
using Android.Content;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    public class OnCancelListenerEventWrapper : Object, IDialogInterfaceOnCancelListener
    {
        public event EventHandler Canceled;

        public void OnCancel(IDialogInterface dialog)
        {
            Canceled?.Invoke(this, EventArgs.Empty);
        }
    }

    public class OnDateSetListenerWrapper : Object, DatePickerDialog.IOnDateSetListener
    {
        public event EventHandler<DateTime> DateSet;

        public void OnDateSet(Android.Widget.DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            // The date comes from the picker's DateTime property; the year, month and day
            // arguments are not read.
            DateSet?.Invoke(this, view.DateTime);
        }
    }

    public class OnTimeSetListenerWrapper : Object, TimePickerDialog.IOnTimeSetListener
    {
        public event EventHandler<TimeSpan> TimeSet;

        public void OnTimeSet(Android.Widget.TimePicker view, int hourOfDay, int minute)
        {
            // Seconds are always zero, so hour 14 and minute 5 give 14:05:00.
            TimeSet?.Invoke(this, new TimeSpan(hourOfDay, minute, 0));
        }
    }
}
