/*
 * Base for view models that mirror a value source. It reads the source lazily and caches the
 * result. On each invalidation it drops the cache, raises the subclass's property change and then
 * raises ValueSourceInvalidated. Every read is asserted to run on the configured thread kind.
 */
using System;
using Common.Domain.ValueSources;
using Common.ViewModels.NotifyPropertyChanged;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.ViewModels.ValueSources
{
    public abstract class ValueSourceViewModelBase<TValue> : NotificationObject, IDisposable
    {
        private readonly IValueSource<TValue> _valueSource;

        private readonly ThreadKind _threadKind;

        private TValue _value;

        private bool _wasReadFromSource;

        protected ValueSourceViewModelBase(IValueSource<TValue> valueSource, ThreadKind threadKind = ThreadKind.UI)
        {
            _valueSource = valueSource;
            _threadKind = threadKind;

            _valueSource.Invalidated += OnValueSourceInvalidated;
        }

        protected ValueSourceViewModelBase(TValue constantValue)
            : this(new ConstantValueSource<TValue>(constantValue), ThreadKind.UI)
        {
        }

        protected TValue InnerValue
        {
            get
            {
                // Every read, cached or not, must come from the thread kind given at construction.
                ThreadAssert.AlwaysThreadIs(_threadKind);

                if (!_wasReadFromSource)
                {
                    _value = _valueSource.Value;
                    _wasReadFromSource = true;
                }

                return _value;
            }
        }

        public event Action ValueSourceInvalidated;

        public void Dispose()
        {
            InternalDispose();
        }

        private void OnValueSourceInvalidated()
        {
            // The flag is cleared before notifying, so handlers that read InnerValue fetch the
            // fresh source value.
            _wasReadFromSource = false;

            RaiseValueChanged();
            RaiseValueSourceValueChanged();
        }

        protected void RaiseValueSourceValueChanged()
        {
            ValueSourceInvalidated.Raise();
        }

        protected abstract void RaiseValueChanged();

        protected virtual void InternalDispose()
        {
            // Only the subscription is removed here; disposing the source is left to subclasses.
            _valueSource.Invalidated -= OnValueSourceInvalidated;
        }
    }
}
