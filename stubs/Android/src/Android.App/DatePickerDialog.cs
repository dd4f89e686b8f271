using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;

namespace Android.App
{
    /// <summary>A dialog holding a DatePicker; OK (Button1) reports the picked date to the listener.</summary>
    public class DatePickerDialog : AlertDialog
    {
        private readonly IOnDateSetListener _listener;

        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth)
            : this(context, 0, listener, year, month, dayOfMonth)
        {
        }

        public DatePickerDialog(Context context, int themeResId, IOnDateSetListener listener, int year, int monthOfYear, int dayOfMonth)
            : base(context, themeResId)
        {
            _listener = listener;
            DatePicker = new DatePicker(context);
            DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);
            SetView(DatePicker);
            // The button labels are fixed English text, whereas Android uses its localized ok and
            // cancel strings.
            SetButton((int)DialogButtonType.Positive, "OK", (_, _) => _listener?.OnDateSet(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth));
            SetButton((int)DialogButtonType.Negative, "Cancel", (_, _) => Cancel());
        }

        public interface IOnDateSetListener : IJavaObject
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }

        public DatePicker DatePicker { get; }

        public void UpdateDate(int year, int month, int dayOfMonth) => DatePicker.UpdateDate(year, month, dayOfMonth);

        /// <summary>As Xamarin's overload: Android months count from 0, DateTime months from 1.</summary>
        public void UpdateDate(DateTime date) => UpdateDate(date.Year, date.Month - 1, date.Day);
    }
}
