/*
 * Numeric input made of a text field between a decrement and an increment button. Tapping or
 * holding a button adds or subtracts a step, and the step grows tenfold every ten triggers within
 * one hold. Value is parsed from the field's text, and every assignment goes through
 * SetValueWithValidation. That method clamps to MinValue and MaxValue when the range is valid,
 * fades a button at its bound and raises ValueChanged. Button behaviors and text handlers are
 * attached in OnAttachedToWindow and removed in OnDetachedFromWindow. OnButtonUpTriggered resets
 * the per-hold counter and the overflow flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Debug = System.Diagnostics.Debug;

namespace Mobile.Droid.miriNex.Views.Controls {
    [Register("ctrader.IncrementableNumericControl")]
    public partial class IncrementableNumericControl : FrameLayout {
        /// <summary>
        /// Passed to both tap-and-hold behaviors as the interval between repeated triggers while a
        /// button is held.
        /// </summary>
        private readonly TimeSpan _delayBetweenTriggers = 200.Milliseconds();
        private const string XmlNamespaceAndroid = "http://schemas.android.com/apk/res/android";
        private readonly TimeSpan _idleTime = 1.Seconds();
        /// <summary>
        /// Alpha of each button as inflated. UpdateButtonsTransparency divides it by four at a
        /// bound and restores it otherwise.
        /// </summary>
        private readonly float _decrementOriginalAlpha;
        private readonly float _incrementOriginalAlpha;
        /// <summary>
        /// Taken from the android:maxLength attribute; null when that attribute is absent or not
        /// positive.
        /// </summary>
        private readonly int? _maxLength;

        private TapAndHoldTriggerBehavior _decrementTapAndHoldTriggerBehavior;
        private TapAndHoldTriggerBehavior _incrementTapAndHoldTriggerBehavior;

        /// <summary>
        /// The defaults span the whole decimal range. Clamping only applies while MinValue is less
        /// than MaxValue.
        /// </summary>
        private decimal _maxValue = decimal.MaxValue;
        private decimal _minValue = decimal.MinValue;

        /// <summary>
        /// Set once multiplying CurrentStep overflows, so the step stops growing for the rest of
        /// the hold.
        /// </summary>
        private bool _isCurrentStepOverflow;
        /// <summary>
        /// Set when adding the step to Value overflows. Later triggers of the same hold are then
        /// ignored until button-up.
        /// </summary>
        private bool _isValueOverflow;
        private ILtrControlsGravityService _ltrControlsGravityService;

        private int? _maxDigitsAfterDot;

        private decimal? defaultValue;
        private int _sign;
        /// <summary>
        /// Number of triggers since the current hold began. Zero means no hold is active, and
        /// OnEditTextChanged relies on that to decide whether to revalidate.
        /// </summary>
        private int _triggerCount;
        public decimal StepSize { get; set; } = decimal.One;

        public IncrementableNumericControl(Context context, IAttributeSet attrs)
            : base(context, attrs) {
            LayoutInflater
                .From(context)
                .NotNull()
                .Inflate(Resource.Layout.incrementable_numeric_control, this, true);

            // Uses the android:inputType attribute and falls back to a decimal number input.
            EditText.InputType = GetInputType(context, attrs);
            // The text always runs left to right and is aligned to the start side reported by the
            // gravity service.
            EditText.TextDirection = TextDirection.Ltr;
            EditText.TextHorizontalGravity = GravityService.GravityStart;

            _decrementOriginalAlpha = DecrementButton.Alpha;
            _incrementOriginalAlpha = IncrementButton.Alpha;

            _maxLength = GetMaxLength(attrs);

            // At this point only the length filter can be installed. Setting MaxDigitsAfterDot
            // later rebuilds the list with the decimal filter added.
            ApplyFilters();
        }

        /// <summary>
        /// Resolved on first use and then cached in the field.
        /// </summary>
        private ILtrControlsGravityService GravityService
            => _ltrControlsGravityService ?? (_ltrControlsGravityService = RootResolver.Instance.Resolve<ILtrControlsGravityService>());

        public decimal MaxValue {
            get => _maxValue;
            [UsedImplicitly]
            set {
                _maxValue = value;
                UpdateButtonsTransparency();
            }
        }

        public decimal MinValue {
            get => _minValue;
            [UsedImplicitly]
            set {
                _minValue = value;
                UpdateButtonsTransparency();
            }
        }

        public decimal? DefaultValue {
            get => defaultValue;
            [UsedImplicitly]
            set => defaultValue = value;
        }

        public decimal Value {
            get {
                // Empty or unparsable text yields zero, because TryParse leaves the out value at
                // its default.
                decimal.TryParse(EditText.Text, out var value);
                return value;
            }
            // Setting always writes the field, clamped to MinValue or MaxValue when the value is
            // out of range.
            set => SetValueWithValidation(value, true);
        }

        /// <summary>
        /// Reads the state of the inner text field and writes it to that field and both buttons,
        /// not to the frame itself.
        /// </summary>
        public override bool Enabled {
            get => EditText.Enabled;
            set {
                EditText.Enabled = value;
                DecrementButton.Enabled = value;
                IncrementButton.Enabled = value;
            }
        }

        [UsedImplicitly]
        public string Error {
            get => EditText.Error;
            set {
                // Blank text clears the error and turns the error display off. Any other text only
                // replaces the error.
                if (string.IsNullOrWhiteSpace(value)) {
                    EditText.Error = null;
                    EditText.ErrorEnabled = false;
                    return;
                }

                EditText.Error = value;
            }
        }

        private decimal CurrentStep { get; set; }

        public int? MaxDigitsAfterDot {
            get {
                // Read back from the single DecimalInputFilter on the inner edit text; null when
                // no such filter is installed.
                return EditText
                    .EditText
                    .GetFilters()
                    .NotNull()
                    .OfType<DecimalInputFilter>()
                    .SingleOrDefault()?
                    .MaxDigitsAfterDot;
            }
            [UsedImplicitly]
            set {
                // Null is ignored, so once a digit limit is set this property cannot remove it.
                if (!value.HasValue)
                    return;

                _maxDigitsAfterDot = value;
                ApplyFilters();
            }
        }

        /// <summary>
        /// False when the bounds are equal or inverted, and then no clamping happens at all.
        /// </summary>
        private bool IsMaxMinValid() => _minValue < _maxValue;

        /// <summary>
        /// Example: with MinValue 1 and MaxValue 10, a value of 12 writes "10" to the field even
        /// when updateEditText is false. An in-range value with updateEditText false leaves the
        /// typed text untouched. ValueChanged is raised in every case.
        /// </summary>
        private void SetValueWithValidation(decimal value, bool updateEditText) {
            if (IsMaxMinValid() && value < MinValue)
                UpdateEditTextValue(MinValue.ToString());
            else if (IsMaxMinValid() && MaxValue < value)
                UpdateEditTextValue(MaxValue.ToString());
            else if (updateEditText)
                UpdateEditTextValue(value.ToString());

            UpdateButtonsTransparency();

            ValueChanged.Raise(this);
        }

        [UsedImplicitly]
        public event EventHandler ValueChanged;

        private void UpdateEditTextValue(string text) {
            if (text == EditText.Text)
                return;

            EditText.Text = text;
        }

        private void OnEditTextErrorTextClicked() {
            if (!EditText.ErrorEnabled)
                return;

            // Tapping the error text resets the value to DefaultValue, but only while the error
            // display is on and a default exists.
            if (DefaultValue.HasValue)
                Value = DefaultValue.Value;
        }

        private static InputTypes GetInputType(Context context, IAttributeSet attrs) {
            using(var typeArray = context.ObtainUnsortedStyledAttributes(attrs, new[] {Android.Resource.Attribute.InputType}))
                return typeArray.Array.GetEnum(0, InputTypes.ClassNumber | InputTypes.NumberFlagDecimal);
        }

        private static int? GetMaxLength(IAttributeSet attrs) {
            // Read as a raw XML attribute in the android namespace; zero or a negative value means
            // no limit.
            var maxLength = attrs.GetAttributeIntValue(XmlNamespaceAndroid, "maxLength", 0);

            if (maxLength <= 0)
                return null;

            return maxLength;
        }

        private void OnIncrementTriggered() {
            _sign = 1;
            OnTriggered();
        }

        private void OnDecrementTriggered() {
            _sign = -1;
            OnTriggered();
        }

        private void OnTriggered() {
            if (_isValueOverflow)
                return;

            // checked makes the counter throw instead of wrapping if a single hold exceeds
            // int.MaxValue triggers.
            checked {
                _triggerCount++;
            }

            UpdateCurrentStepIfNeeded();

            try {
                // Value += reads the parsed text, adds the signed step and assigns through the
                // validating setter, so the result is clamped. Decimal arithmetic that leaves its
                // range throws OverflowException, which stops this hold.
                Value += _sign * CurrentStep;
            } catch (OverflowException exception) {
                Debug.WriteLine(exception.GetType());
                _isValueOverflow = true;
            }
        }

        /// <summary>
        /// The first trigger of a hold steps by StepSize; every tenth trigger after it makes the
        /// step ten times larger, until a larger step would overflow.
        /// </summary>
        private void UpdateCurrentStepIfNeeded() {
            // Example with StepSize 0.1: triggers 1 to 9 add 0.1, triggers 10 to 19 add 1, and
            // triggers 20 to 29 add 10.
            if (_triggerCount == 1) {
                CurrentStep = StepSize;
                return;
            }

            if (_isCurrentStepOverflow || _triggerCount % 10 != 0)
                return;

            try {
                // Decimal multiplication that exceeds the decimal range throws OverflowException
                // instead of wrapping.
                CurrentStep *= 10;
            } catch (OverflowException) {
                _isCurrentStepOverflow = true;
            }
        }

        protected override void OnAttachedToWindow() {
            base.OnAttachedToWindow();

            // New behaviors are created on each attach. The unsubscriptions and Dispose calls in
            // OnDetachedFromWindow undo what is done here.
            _decrementTapAndHoldTriggerBehavior = TapAndHoldTriggerBehavior.Attach(DecrementButton, _delayBetweenTriggers);
            _incrementTapAndHoldTriggerBehavior = TapAndHoldTriggerBehavior.Attach(IncrementButton, _delayBetweenTriggers);

            _decrementTapAndHoldTriggerBehavior.Triggered += OnDecrementTriggered;
            _decrementTapAndHoldTriggerBehavior.ButtonUpTriggered += OnButtonUpTriggered;
            _incrementTapAndHoldTriggerBehavior.Triggered += OnIncrementTriggered;
            _incrementTapAndHoldTriggerBehavior.ButtonUpTriggered += OnButtonUpTriggered;

            EditText.TextChanged += OnEditTextChanged;
            EditText.OnErrorTextClicked += OnEditTextErrorTextClicked;
        }

        /// <summary>
        /// Shared by both buttons. It ends the hold, so the next trigger starts again from StepSize
        /// and text edits are validated again.
        /// </summary>
        private void OnButtonUpTriggered() {
            _triggerCount = 0;
            CurrentStep = StepSize;
            _isValueOverflow = false;
            _isCurrentStepOverflow = false;
        }

        private void OnEditTextChanged(object sender, EventArgs e) {
            // During a hold, the trigger handler already validates through the Value setter, so
            // text changes made meanwhile are not validated a second time.
            if (_triggerCount > 0)
                return;

            // Typed text is validated without rewriting the field unless it has to be clamped.
            SetValueWithValidation(Value, false);
        }

        private void UpdateButtonsTransparency() {
            // A button fades to a quarter of its original alpha once Value reaches the bound it
            // moves toward.
            DecrementButton.Alpha = Value <= MinValue ? _decrementOriginalAlpha / 4 : _decrementOriginalAlpha;
            IncrementButton.Alpha = Value >= MaxValue ? _incrementOriginalAlpha / 4 : _incrementOriginalAlpha;
        }

        private void ApplyFilters() {
            var listFilters = new List<IInputFilter>();

            if (_maxDigitsAfterDot.HasValue)
                listFilters.Add(new DecimalInputFilter(_maxDigitsAfterDot.Value));

            if (_maxLength.HasValue)
                listFilters.Add(new InputFilterLengthFilter(_maxLength.Value));

            // Replaces every filter on the field, so the list is rebuilt from both settings each
            // time.
            EditText.SetFilters(listFilters.ToArray());
        }

        /// <summary>
        /// Null checks cover a detach without a prior attach. Handlers are removed before the base
        /// call.
        /// </summary>
        protected override void OnDetachedFromWindow() {
            if (_decrementTapAndHoldTriggerBehavior != null) {
                _decrementTapAndHoldTriggerBehavior.Triggered -= OnDecrementTriggered;
                _decrementTapAndHoldTriggerBehavior.ButtonUpTriggered -= OnButtonUpTriggered;
                _decrementTapAndHoldTriggerBehavior.Dispose();
                _decrementTapAndHoldTriggerBehavior = null;
            }

            if (_incrementTapAndHoldTriggerBehavior != null) {
                _incrementTapAndHoldTriggerBehavior.Triggered -= OnIncrementTriggered;
                _incrementTapAndHoldTriggerBehavior.ButtonUpTriggered -= OnButtonUpTriggered;
                _incrementTapAndHoldTriggerBehavior.Dispose();
                _incrementTapAndHoldTriggerBehavior = null;
            }

            EditText.TextChanged -= OnEditTextChanged;
            EditText.OnErrorTextClicked -= OnEditTextErrorTextClicked;

            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// These three are looked up by id on each access, not cached.
        /// </summary>
        private DecoratedEditText EditText => FindViewById<DecoratedEditText>(Resource.Id.editText);
        private ImageButton DecrementButton => FindViewById<ImageButton>(Resource.Id.decrementButton);
        private ImageButton IncrementButton => FindViewById<ImageButton>(Resource.Id.incrementButton);
    }
}
