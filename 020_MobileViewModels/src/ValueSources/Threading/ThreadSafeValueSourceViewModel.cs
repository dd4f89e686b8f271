/*
 * Wraps a value source as a view model whose Value comes from a calculated field named after the
 * Value property. The field starts with the source's current value and re-reads the source each
 * time it is refreshed. On invalidation the field is refreshed before ValueSourceInvalidated is
 * raised, so subscribers to that event read the new value. Dispose goes through the overridable
 * InternalDispose, which unhooks the handler.
 */
using System;
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Common.ViewModels.NotifyPropertyChanged;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.ValueSources.Threading
{
    public class ThreadSafeValueSourceViewModel<T> : NotificationObject, IThreadSafeValueSourceViewModel<T>
    {
        private readonly ICalculatedField<T> _calculatedField;
        private readonly IValueSource<T> _valueSource;

        public ThreadSafeValueSourceViewModel(IValueSource<T> valueSource)
        {
            _valueSource = valueSource;
            _calculatedField = CalculatedFields.CreateCalculatedField(this, nameof(Value), () => _valueSource.Value, valueSource.Value);

            _valueSource.Invalidated += OnValueSourceInvalidated;
        }

        public T Value
        {
            get { return _calculatedField.Value; }
        }

        public event Action ValueSourceInvalidated;

        private void OnValueSourceInvalidated()
        {
            _calculatedField.Refresh();
            ValueSourceInvalidated.Raise();
        }

        protected virtual void InternalDispose()
        {
            _valueSource.Invalidated -= OnValueSourceInvalidated;
        }

        public void Dispose()
        {
            InternalDispose();
        }
    }
}
