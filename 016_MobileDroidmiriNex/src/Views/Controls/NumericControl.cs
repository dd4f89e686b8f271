/*
 * Edits an optional decimal amount in a numeric text field with a fixed number of decimal places.
 * Setting Value reformats the text, while typing parses the text back into the value without
 * reformatting, and losing focus reformats again. A 27-character length filter and a
 * DecimalInputFilter for MaxDigitsAfterDot are rebuilt when that count changes and on each attach,
 * because detaching disposes them. ValueChanged is raised from both the setter and typing.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Extensions;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Infrastructure.Localization;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.NumericControl")]
    public sealed class NumericControl : FrameLayout
    {
	    private const int MaxDigits = 27;

	    public NumericControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Inflate(context, Resource.Layout.view_numeric_control, this);

            _decoratedEditText = FindViewById<DecoratedEditText>(Resource.Id.numericEditText);
			((TextView)_decoratedEditText.EditText).InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
			_decoratedEditText.TextDirection = TextDirection.Ltr;
			HorizontalTextGravity = HorizontalTextAlignment.End;
            UpdateFiltersAndFormatting();
        }

        [UsedImplicitly]
        public HorizontalTextAlignment HorizontalTextGravity
        {
	        set => _decoratedEditText.TextHorizontalGravity = value == HorizontalTextAlignment.Start
		        ? GravityService.GravityStart
		        : GravityService.GravityEnd;
        }
        
        private ILtrControlsGravityService GravityService
        {
	        get
	        {
		        // Resolved on first use from the root resolver and then cached.
		        if (_ltrControlsGravityService == null)
		        {
			        _ltrControlsGravityService = Mobile.Domain.Application.RootResolver.Instance.Resolve<ILtrControlsGravityService>();
		        }

		        return _ltrControlsGravityService;
	        }
        }

        public enum HorizontalTextAlignment
        {
	        Start,
	        End
        }

        [UsedImplicitly]
        public event EventHandler ValueChanged;

        [UsedImplicitly]
        public decimal? Value
        {
            get => _decimalValue;
            set
            {
                // Equal values return early, so rebinding the same amount neither rewrites the
                // text nor raises ValueChanged.
                if (_decimalValue == value)
                {
                    return;
                }

                _decimalValue = value;
                UpdateVisibleText();
                ValueChanged.Raise(this);
            }
        }

        [UsedImplicitly]
        public string Error
        {
            get => _decoratedEditText.Error;
            set => _decoratedEditText.Error = value;
        }
        
        [UsedImplicitly]
        public int MaxDigitsAfterDot
        {
            get => _maxDigitsAfterDot;
            set
            {
                // The accepted range is 0 to 27 inclusive, matching the length filter.
                if (value is < 0 or > MaxDigits)
                {
                    throw new ArgumentException("Value of Max digits after dot property must be greater or equal to zero and less then 27");
                }

                _maxDigitsAfterDot = value;
                // The current value is passed through CutFractionalPart with the new count, and
                // the text is redrawn only when a value exists.
                UpdateFiltersAndFormatting();

                if (Value.HasValue)
                {
                    UpdateVisibleText();
                }
            }
        }

        public string Hint
        {
            get => _decoratedEditText.Hint;
            [UsedImplicitly]
            set {
                _decoratedEditText.HintEnabled = true;
                _decoratedEditText.Hint = value;
            }
        }
        
        private void OnDecoratedEditTextFocusChanged(bool focused)
        {
            if (focused)
            {
                // On focus, a zero or missing value clears the field so typing starts empty. The
                // clear itself goes through OnTextChanged, which turns empty text into 0, so a
                // null Value becomes 0.
                if (Value.GetValueOrDefault() == 0 && _decoratedEditText.Text != string.Empty)
                {
                    _decoratedEditText.Text = string.Empty;
                }
            }
            else
            {
                UpdateVisibleText();
            }
        }

        private void UpdateVisibleText()
        {
	        // After SetInaccurateDigits, the decimal's own ToString is used without the fixed F
	        // format.
	        if (_isInaccurateDigits)
	        {
		        _decoratedEditText.Text = Value.GetValueOrDefault().ToString();
		        return;
	        }
	        
            // A null value shows as 0; with two digits after the dot, 5 becomes 5.00 in a culture
            // whose decimal separator is a dot.
            _decoratedEditText.Text = Value.GetValueOrDefault().ToString($"F{_maxDigitsAfterDot}");
        }

        private void UpdateFiltersAndFormatting()
        {
            // The previous filters are disposed before they are replaced, since each rebuild
            // creates new ones.
            _lengthInputFilter.Dispose();
            _lengthInputFilter = new InputFilterLengthFilter(MaxDigits);

            _valueInputFilter.Dispose();
            _valueInputFilter = new DecimalInputFilter(_maxDigitsAfterDot);
            _decoratedEditText.SetFilters(new IInputFilter[] { _lengthInputFilter, _valueInputFilter });

            Value = Value?.CutFractionalPart(MaxDigitsAfterDot);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            UpdateFiltersAndFormatting();
			
            _decoratedEditText.TextChanged += OnTextChanged;
            _decoratedEditText.FocusChanged += OnDecoratedEditTextFocusChanged;
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
	        // Writes the field directly, bypassing the setter, so the text is not reformatted
	        // mid-edit; any text that TryParse rejects, including empty text, yields 0.
	        _decimalValue = decimal.TryParse(_decoratedEditText.Text, out var outValue) ? outValue : decimal.Zero;
	        ValueChanged.Raise(this);
        }

        protected override void OnDetachedFromWindow()
        {
            _decoratedEditText.TextChanged -= OnTextChanged;
            _decoratedEditText.FocusChanged -= OnDecoratedEditTextFocusChanged;
            // The filters are taken off the field before they are disposed; OnAttachedToWindow
            // recreates them.
            _decoratedEditText.SetFilters(Array.Empty<IInputFilter>());
            _lengthInputFilter.Dispose();
            _valueInputFilter.Dispose();
            base.OnDetachedFromWindow();
        }

        public void SetInaccurateDigits()
		{
			// A one-way switch: no member clears it.
			_isInaccurateDigits = true;
		}

        private readonly DecoratedEditText _decoratedEditText;

        private decimal? _decimalValue;
        private int _maxDigitsAfterDot = 2;
        private InputFilterLengthFilter _lengthInputFilter = new(MaxDigits);
        private IInputFilter _valueInputFilter = new DecimalInputFilter(2);
        private bool _isInaccurateDigits = false;
        private ILtrControlsGravityService _ltrControlsGravityService;
    }
}
