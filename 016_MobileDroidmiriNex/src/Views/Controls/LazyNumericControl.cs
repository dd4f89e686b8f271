/*
 * Decimal entry field that keeps a nullable decimal and shows it with two decimal places. Typing
 * updates the value without notifying anyone, and text that fails to parse counts as zero.
 * ValueChanged is raised only when the field loses focus or input is done, and losing focus also
 * reformats the text. Listeners and input filters exist only while attached: attaching installs
 * fresh filters and subscribes, and detaching unsubscribes and disposes the filters.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.LazyNumericControl")]
	public sealed class LazyNumericControl : FrameLayout
	{
		private const int MaxTotalDigitsConstraint = 27;

		private readonly DecoratedEditText _decoratedEditText;
		private decimal? _decimalValue;

		private InputFilterLengthFilter _lengthInputFilter = new InputFilterLengthFilter(MaxTotalDigitsConstraint);
		private IInputFilter _valueInputFilter = new DecimalInputFilter(2);

		public LazyNumericControl(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			LayoutInflater.From(context).Inflate(Resource.Layout.lazy_numeric_layout, this, true);

			_decoratedEditText = FindViewById<DecoratedEditText>(Resource.Id.valueEdit);
			_decoratedEditText.EditText.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
			// Keeps the digits left to right even under a right-to-left layout.
			_decoratedEditText.LayoutDirection = LayoutDirection.Ltr;
			UpdateFilters();
		}

		public decimal? Value
		{
			get => _decimalValue;
			[UsedImplicitly]
			set
			{
				// Equal values are ignored, and this setter never raises ValueChanged.
				if (_decimalValue == value)
					return;

				_decimalValue = value;
				UpdateVisibleText();
			}
		}

		[UsedImplicitly]
		public event EventHandler ValueChanged;

		public void SetTextHorizontalGravity(GravityFlags value)
		{
			_decoratedEditText.TextHorizontalGravity = value;
		}

		private void OnDecoratedEditTextFocusChanged(bool focused)
		{
			if (focused)
			{
				// Clearing a zero on focus means typing starts from an empty field instead of
				// after the formatted zero.
				if ((Value ?? decimal.Zero) == decimal.Zero && _decoratedEditText.Text != string.Empty)
				{
					// if _decimalValue is zero (0.00) but ui shows zero (0) - clear it
					_decoratedEditText.Text = string.Empty;
				}
			}
			else
			{
				ValueChanged.Raise(this);
				UpdateVisibleText();
			}
		}

		private void OnDone()
		{
			ValueChanged.Raise(this);
		}

		private void UpdateVisibleText()
		{
			// Example: 3.5 shows as "3.50" and null shows as "0.00".
			_decoratedEditText.Text = (Value ?? decimal.Zero).ToString("F" + 2);
		}

		private void UpdateFilters()
		{
			// New filters are built each time because detaching disposes the previous ones.
			_lengthInputFilter.Dispose();
			_lengthInputFilter = new InputFilterLengthFilter(MaxTotalDigitsConstraint);

			_valueInputFilter.Dispose();
			_valueInputFilter = new DecimalInputFilter(2);

			_decoratedEditText.SetFilters(new[] { _lengthInputFilter, _valueInputFilter });
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			UpdateFilters();
			_decoratedEditText.TextChanged += OnTextChanged;
			_decoratedEditText.FocusChanged += OnDecoratedEditTextFocusChanged;
			_decoratedEditText.Done += OnDone;
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			// Example: text such as "abc", or an empty field, sets the value to zero.
			_decimalValue = decimal.TryParse(_decoratedEditText.Text, out var value)
				? value
				: decimal.Zero;
		}

		protected override void OnDetachedFromWindow()
		{
			_decoratedEditText.TextChanged -= OnTextChanged;
			_decoratedEditText.FocusChanged -= OnDecoratedEditTextFocusChanged;
			_decoratedEditText.Done -= OnDone;
			// Filters are cleared and disposed on detach and are reinstalled on a later
			// attach.
			_decoratedEditText.SetFilters(new IInputFilter[0]);

			_lengthInputFilter.Dispose();
			_valueInputFilter.Dispose();

			base.OnDetachedFromWindow();
		}
	}
}
