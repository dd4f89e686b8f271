/*
 * Generic editable KYC property that keeps its current value in a thread-safe field seeded from
 * the value adapter. The field's change callback pushes each new value back into the adapter and
 * raises change notifications. Errors stay hidden until the user has set Value at least once, and
 * Refresh does not count as such a set.
 */
using Common.ViewModels.Validation;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable
{
    public class KycProfileEditablePropertyViewModel<TValue> : KycProfilePropertyViewModelBase<TValue>,
        IKycProfileEditablePropertyViewModel<TValue>
    {
        private readonly IKycProfileValueAdapter<TValue> _valueAdapter;
        private readonly IMobileThreadSafeField<TValue> _value;
        private bool _isDirty;

        public KycProfileEditablePropertyViewModel(string title,
            int? groupId,
            IKycProfileValueAdapter<TValue> valueAdapter,
            IAbstractValidator validator) :
            base(title, groupId, valueAdapter, validator, TitleStyle.Primary, ValidationMode.OnExactPropertyChanged, false)
        {
            _valueAdapter = valueAdapter;

            // Whenever the value changes, the OnValueChanged callback writes it to the adapter, so
            // the profile follows what the view shows.
            _value = MobileThreadSafeFields.CreateMutable(this, _valueAdapter.Value, OnValueChanged);

            // Calls base.GetErrors directly to skip this class's dirty check; otherwise a newly
            // built, unedited property would always look valid.
            IsDefaultValueValid = !base.GetErrors().HasAny;
        }

        public TValue Value
        {
            get { return _value.Get(); }
            set
            {
                // The dirty flag is set before the value is stored, so validation triggered by the
                // change already reports errors.
                _isDirty = true;
                _value.Set(value, nameof(Value));
            }
        }

        public override void Refresh()
        {
            // Reloading from the adapter does not set the dirty flag, so a refreshed but unedited
            // property keeps hiding its errors.
            _value.Set(_valueAdapter.Value, NameOfValueProperty());
        }

        public override bool IsDirty
        {
            get { return _isDirty; }
        }

        public override bool IsDefaultValueValid { get; }

        private void OnValueChanged(TValue latestValue)
        {
            _valueAdapter.Value = latestValue;
            SetValueChanged();
            RaiseChanged();
        }

        protected override IErrors GetErrors()
        {
            return !_isDirty ? Mobile.ViewModels.Validation.Errors.Empty() : base.GetErrors();
        }

        protected override string NameOfValueProperty()
        {
            return nameof(Value);
        }

        public override void Dispose()
        {
            _value.Dispose();
            base.Dispose();
        }
    }
}
