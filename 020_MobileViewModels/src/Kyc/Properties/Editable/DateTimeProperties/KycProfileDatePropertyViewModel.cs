/*
 * Date input for a KYC profile field whose value lives in a value adapter and is mirrored in a
 * thread-safe field. Setting Value marks the property dirty. The change callback then writes the
 * adapter, recomputes the display text and raises change notifications. Refresh reloads the field
 * from the adapter without marking it dirty. Validation errors stay hidden until the user has set
 * a value.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties
{
    using System;
    using Common.ViewModels.Threading;
    using Common.ViewModels.Validation;
    using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
    using Mobile.ViewModels.Threading;
    using Mobile.ViewModels.Validation;

    /// <summary>
    /// Represents the input component which is intended para input dates in UI in KYC section
    /// </summary>
    public class KycProfileDatePropertyViewModel : KycProfilePropertyViewModelBase<DateTime?>, IKycProfileDatePropertyViewModel
    {
        private readonly string _nullValueHint;
        private readonly ICalculatedField<string> _textValue;
        private readonly IMobileThreadSafeField<DateTime?> _value;
        private readonly IKycProfileValueAdapter<DateTime?> _valueAdapter;
        private bool _isDirty;

        public KycProfileDatePropertyViewModel(
            object model,
            string title,
            int? groupId,
            IKycProfileValueAdapter<DateTime?> valueAdapter,
            IAbstractValidator validator,
            DateTime defaultDateTime,
            string nullValueHint) :
            base(title, groupId, valueAdapter, validator)
        {
            _valueAdapter = valueAdapter;
            DefaultValue = defaultDateTime;
            _nullValueHint = nullValueHint;
            _value = MobileThreadSafeFields.CreateMutable<DateTime?>(this, _valueAdapter.Value, OnValueChanged);
            _textValue = CalculatedFields.CreateCalculatedField<string>(this, nameof(TextValue), CalculateTextValue);
            // Evaluated once, before any edit, by calling the base GetErrors directly rather than
            // the override that hides errors. This tells whether the adapter's starting value
            // passes the validator.
            IsDefaultValueValid = !base.GetErrors().HasAny;
        }

        /// <inheritdoc />
        public string TextValue => _textValue.Value;

        /// <inheritdoc />
        public DateTime DefaultValue { get; }

        /// <inheritdoc />
        public DateTime? Value
        {
            get => _value.Get();
            set
            {
                // Set before the store, so any validation triggered by the change already sees the
                // property as dirty.
                _isDirty = true;
                _value.Set(value, nameof(Value));
            }
        }

        /// <inheritdoc />
        public override void Refresh()
        {
            // Leaves _isDirty untouched, so a refresh alone never reveals errors.
            _value.Set(_valueAdapter.Value, NameOfValueProperty());
        }

        /// <inheritdoc />
        public override bool IsDirty => _isDirty;

        /// <inheritdoc />
        public override bool IsDefaultValueValid { get; }

        /// <inheritdoc />
        protected override IErrors GetErrors()
        {
            if (!_isDirty)
            {
                // An untouched field reports no errors; for example, an empty required date shows
                // nothing until the user sets a value.
                return Mobile.ViewModels.Validation.Errors.Empty();
            }

            return base.GetErrors();
        }

        private void OnValueChanged(DateTime? latestValue)
        {
            _valueAdapter.Value = latestValue;
            _textValue.Refresh();
            SetValueChanged();
            RaiseChanged();
        }

        private string CalculateTextValue()
        {
            // Reads the adapter rather than the field, which is why OnValueChanged writes the
            // adapter before refreshing the text.
            var value = _valueAdapter.Value;

            if (!value.HasValue)
            {
                return _nullValueHint;
            }

            // For example, 5 March 1990 renders as 05/03/1990, where the slash is the current
            // culture's date separator.
            return string.Format("{0:dd/MM/yyyy}", value.Value);
        }

        protected override string NameOfValueProperty()
        {
            return nameof(Value);
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            _value.Dispose();

            base.Dispose();
        }
    }
}
