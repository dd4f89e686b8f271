/*
 * Exposes one editable numeric setting with optional bounds and a step size, and applies values
 * through a callback. The value is kept in a thread-safe field whose change handler runs
 * validation first. Only values that pass the model validator reach the callback.
 */
using System;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    public class NumberParameterViewModel<T> : ViewModelWithValidation, INumberParameterViewModel<T> where T : struct
    {
        private readonly Action<T> _setValue;
        private readonly IMobileThreadSafeField<T> _value;

        public NumberParameterViewModel(
            MobileValidatorBase<INumberParameterViewModel<T>> modelValidator,
            T value,
            string title,
            Action<T> setValue,
            T stepSize,
            T? minValue = null,
            T? maxValue = null)
            : base(modelValidator, ValidationMode.OnExactPropertyChanged)
        {
            _setValue = setValue;
            Name = title;
            _value = MobileThreadSafeFields.CreateMutable<T>(this, value, OnValueChanged);
            MinValue = minValue;
            MaxValue = maxValue;
            StepSize = stepSize;
        }

        public T Value
        {
            get
            {
                return _value.Get();
            }
            set
            {
                _value.Set(value);
            }
        }

        public T? MinValue { get; }

        public T? MaxValue { get; }

        public T StepSize { get; }

        public string Name { get; }

        private void OnValueChanged(T latestValue)
        {
            // Errors are refreshed before the check, so HasErrors reflects the new value. An
            // invalid value remains in Value but is never applied, so the last applied value can
            // differ from Value.
            RefreshErrors();
            if (HasErrors)
            {
                return;
            }

            _setValue(latestValue);
        }

        public override void Dispose()
        {
            _value.Dispose();
            base.Dispose();
        }
    }
}
