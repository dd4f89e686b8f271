using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Android.App
{
    /// <summary>A dialog holding a TimePicker; OK (Button1) reports the picked time to the listener.</summary>
    public class TimePickerDialog : AlertDialog
    {
        private readonly IOnTimeSetListener _listener;
        private readonly TimePicker _picker;

        public TimePickerDialog(Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView)
            : this(context, 0, listener, hourOfDay, minute, is24HourView)
        {
        }

        public TimePickerDialog(Context context, int themeResId, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView)
            : base(context, themeResId)
        {
            _listener = listener;
            _picker = new TimePicker(context) { Hour = hourOfDay, Minute = minute };
            _picker.SetIs24HourView(new Java.Lang.Boolean(is24HourView));
            SetView(_picker);
            // The button labels are fixed English text here; Android takes them from the
            // platform's localized OK and Cancel strings.
            SetButton((int)DialogButtonType.Positive, "OK", (_, _) => _listener?.OnTimeSet(_picker, _picker.Hour, _picker.Minute));
            SetButton((int)DialogButtonType.Negative, "Cancel", (_, _) => Cancel());
        }

        public interface IOnTimeSetListener : IJavaObject
        {
            void OnTimeSet(TimePicker view, int hourOfDay, int minute);
        }

        public void UpdateTime(int hourOfDay, int minuteOfHour)
        {
            _picker.Hour = hourOfDay;
            _picker.Minute = minuteOfHour;
        }
    }
}
