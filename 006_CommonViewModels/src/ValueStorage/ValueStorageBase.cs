/*
 * Holds a value and, on each change, stores it, passes it to the subclass's SetValue and then
 * raises Changed.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Common.ViewModels.ValueStorage
{
    public abstract class ValueStorageBase<TValue> : IValueStorageBase<TValue>
    {
        private TValue _value;

        public TValue Value
        {
            get => _value;
            set
            {
                // Equal values are ignored, but while the current value is null every assignment,
                // even another null, runs SetValue and raises Changed.
                if (_value != null && _value.Equals(value))
                {
                    return;
                }

                _value = value;

                SetValue(_value);

                Changed.Raise();
            }
        }

        protected ValueStorageBase(TValue initialValue)
        {
            _value = initialValue;
        }

        public event Action Changed;

        protected abstract void SetValue(TValue value);
    }
}
