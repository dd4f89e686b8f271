/*
 * Holds one typed value together with its default and a flag that records whether the value was
 * set explicitly. Assigning Value sets the flag even when the value equals the default, and Reset
 * clears the flag and restores the default. OverrideDefaultValue changes the current value only
 * while the flag is clear, so a value that was set explicitly survives later changes to the
 * default.
 */
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    internal class ControlDependencyProperty<T> : ControlDependencyProperty
    {
        T _defaultValue;
        T _value;
        bool _isPriorityValue;

        public ControlDependencyProperty(ControlProperty property, T defaultValue): base(property)
        {
            _defaultValue = defaultValue;
            _value = _defaultValue;
            _isPriorityValue = false;
        }

        internal virtual T Value
        {
            get => _value;

            set
            {
                _value = value;
                _isPriorityValue = true;
            }
        }

        internal override bool IsPriorityValue => _isPriorityValue;

        internal override void Reset()
        {
            _value = _defaultValue;
            _isPriorityValue = false;
        }

        internal override object GetValue()
        {
            return Value;
        }

        public void OverrideDefaultValue(T defaultValue)
        {
            _defaultValue = defaultValue;

            if (!IsPriorityValue)
            {
                _value = _defaultValue;
            }
        }
    }
}
