using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    /// <summary>Keeps a date (month 0-based, as on Android).</summary>
    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { }

        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected DatePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// This stub starts at 1 January 1970, while Android starts a DatePicker at the current
        /// date.
        /// </summary>
        public int Year { get; private set; } = 1970;

        public int Month { get; private set; }

        public int DayOfMonth { get; private set; } = 1;

        public DateTime DateTime
        {
            get => new DateTime(Year, Month + 1, DayOfMonth);
            set => UpdateDate(value.Year, value.Month - 1, value.Day);
        }

        public long MinDate { get; set; }

        public long MaxDate { get; set; }

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            Year = year;
            Month = month;
            DayOfMonth = dayOfMonth;
        }
    }
}
