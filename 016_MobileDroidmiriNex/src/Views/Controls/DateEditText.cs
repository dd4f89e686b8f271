/*
 * Dialog-driven text field holding a date. A click opens a DecoratedDatePicker, in calendar style
 * when the UseCalendarMode attribute is set, and a confirmed pick updates Date, which raises
 * DateChanged.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Platform.Core;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mobile.droid.ctrader.views.controls.DateEditText")]
    public class DateEditText : DialogEditText
    {
        private DateTime _dateTime;
        private readonly bool _isCalendarPickerMode;

        public DateEditText(
            Context context,
            IAttributeSet attrs)
            : base(context, attrs)
        {
            using var array = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.DateEditText);
            _isCalendarPickerMode = array.GetBoolean(Resource.Styleable.DateEditText_UseCalendarMode, false);
        }

        public DateEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        public DateTime Date
        {
            get => _dateTime;
            set
            {
                // Compares calendar days only, so a new time on the same day is ignored: setting
                // 15:00 when 10:00 of that day is stored keeps 10:00 and raises nothing.
                if (_dateTime.Date == value.Date)
                {
                    return;
                }
                _dateTime = value;
                DateChanged.Raise(this);
            }
        }

        public event EventHandler? DateChanged;

        /// <summary>
        /// The picker is disposed once the awaited result arrives; a cancelled dialog leaves Date
        /// unchanged.
        /// </summary>
        protected override async void OnClick(object? sender, EventArgs e)
        {
            using var datePicker = new DecoratedDatePicker(Context, _isCalendarPickerMode);
            var result = await datePicker.ShowAsync(DialogTitle, Date);
            if (result.IsSuccess)
            {
                Date = result.Value;
            }
        }
    }
}
