/*
 * Dialog-backed text field that holds an optional date. A click opens a date picker preset to the
 * current Date, or to DefaultDateTimeForPicker when there is none. A confirmed choice becomes Date
 * and raises DateChanged. The isCalendarPickerMode attribute sets the picker's mode.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Services.Dialogs;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Controls {
    [Register("mobile.droid.ctrader.views.controls.NullableDateEditText")]
    public class NullableDateEditText : DialogEditText {
        private DateTime? _dateTime;
        private DateTime _defaultDateTimeFoPicker;
        private readonly bool _isCalendarPickerMode;

        public NullableDateEditText(Context context, IAttributeSet attrs)
            : base(context, attrs) {
            using (var typedArray = context.ObtainUnsortedStyledAttributes(attrs, new[] {Resource.Attribute.isCalendarPickerMode})) {
                _isCalendarPickerMode = typedArray.GetBoolean(0, false);
            }
        }

        public NullableDateEditText(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) {}

        public DateTime? Date {
            get => _dateTime;
            set {
                // Only the calendar day is compared, and null counts as DateTime's default value.
                // So a change of time alone, or setting null while the stored date is the default,
                // keeps the old value and raises nothing.
                if (_dateTime.GetValueOrDefault().Date == value.GetValueOrDefault().Date)
                    return;

                _dateTime = value;
                DateChanged.Raise(this);
            }
        }

        public event EventHandler DateChanged;

        public event EventHandler DefaultDateTimeFoPickerChanged;

        public DateTime DefaultDateTimeForPicker {
            get => _defaultDateTimeFoPicker;
            set {
                if (_defaultDateTimeFoPicker == value)
                    return;

                _defaultDateTimeFoPicker = value;
                DefaultDateTimeFoPickerChanged.Raise(this);
            }
        }

        /// <summary>
        /// The picker is disposed once the awaited dialog returns. A dialog that does not succeed
        /// leaves Date unchanged.
        /// </summary>
        protected override async void OnClick(object sender, EventArgs e) {
            using (var datePicker = new DecoratedDatePicker(Context, _isCalendarPickerMode)) {
                var dialogResult = await datePicker.ShowAsync(DialogTitle, Date ?? DefaultDateTimeForPicker);

                if (dialogResult.IsSuccess)
                    Date = dialogResult.Value;
            }
        }
    }
}
