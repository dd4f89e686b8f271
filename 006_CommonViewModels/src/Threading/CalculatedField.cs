/*
 * Caches a value produced by a supplied function for one view model property and republishes it
 * when Refresh is called. Refresh runs on the main thread and re-evaluates the function. If the
 * result differs, it stores it under a lock, raises PropertyChanged on the owning view model, then
 * fires ValueChanged with the old and new values, followed by Changed. Value can be read from any
 * thread through the same lock. CalculatedFieldForNullableValue does the same for nullable
 * structs, and the CalculatedFields extension methods build either kind, optionally hooking a
 * Changed callback.
 */
using System;
using System.Collections.Generic;
using Common.ViewModels.ChangesTracking;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.ViewModels.Threading {
    public class CalculatedField<TValue> : ICalculatedField<TValue>, IChangedEventSource {
        private TValue _value;
        private readonly IViewModelWithRaisePropertyChanged _viewModel;
        private readonly Func<TValue> _valueFunc;
        private readonly string _propertyName;
        public event CalculatedFieldChangedCallback<TValue> ValueChanged;
        public event Action Changed;

        /// <summary>
        /// Evaluates valueFunc once right away, on the calling thread, to seed the cached value; no
        /// events are raised for this initial value.
        /// </summary>
        public CalculatedField(IViewModelWithRaisePropertyChanged viewModel, string propertyName, Func<TValue> valueFunc)
            : this(viewModel, propertyName, valueFunc, valueFunc()) {
        }

        /// <summary>
        /// Guards only _value. Notifications are raised after it is released, so handlers never run
        /// while holding it.
        /// </summary>
        readonly object _lock = new object();

        public CalculatedField(IViewModelWithRaisePropertyChanged viewModel, string propertyName, Func<TValue> valueFunc, TValue initialValue) {
            _viewModel = viewModel;
            _propertyName = propertyName;
            _valueFunc = valueFunc;
            _value = initialValue;
        }

        public TValue Value {
            get {
                lock (_lock) {
                    return _value;
                }
            }
        }

        public void Refresh() {
            ThreadAssert.IsMain();

            // The function is evaluated outside the lock, so a slow calculation does not block
            // readers of Value.
            var newValue = _valueFunc();
            TValue oldValue;
            lock (_lock) {
                // Example: the cached value is 5. If valueFunc returns 5 again, nothing is raised.
                // If it returns 7, _value becomes 7, then PropertyChanged(propertyName),
                // ValueChanged(5, 7) and Changed follow in that order.
                if (EqualityComparer<TValue>.Default.Equals(newValue, _value)) {
                    return;
                }
                oldValue = _value;
                _value = newValue;
            }
            _viewModel.RaisePropertyChanged(_propertyName);
            FireChangedEvents(oldValue, newValue);
        }
        private void FireChangedEvents(TValue oldValue, TValue newValue) {
            ValueChanged?.Invoke(oldValue, newValue);
            Changed?.Invoke();
        }
    }

    /// <summary>
    /// The nullable variant treats two nulls as equal and compares present values with the
    /// underlying type's default comparer. It has no constructor that evaluates the function, so an
    /// initial value must always be passed.
    /// </summary>
    public class CalculatedFieldForNullableValue<TValue> : ICalculatedField<TValue?>, IChangedEventSource where TValue : struct {
        private TValue? _value;
        private readonly IViewModelWithRaisePropertyChanged _viewModel;
        private readonly Func<TValue?> _valueFunc;
        private readonly string _propertyName;
        public event CalculatedFieldChangedCallback<TValue?> ValueChanged;
        public event Action Changed;

        readonly object _lock = new object();

        public CalculatedFieldForNullableValue(IViewModelWithRaisePropertyChanged viewModel, string propertyName, Func<TValue?> valueFunc, TValue? initialValue) {
            _viewModel = viewModel;
            _propertyName = propertyName;
            _valueFunc = valueFunc;
            _value = initialValue;
        }

        public TValue? Value {
            get {
                lock (_lock) {
                    return _value;
                }
            }
        }

        public void Refresh() {
            ThreadAssert.IsMain();

            var newValue = _valueFunc();
            TValue? oldValue;
            lock (_lock) {
                // Null and null counts as unchanged, and two present values are compared. Null
                // against a present value, in either direction, always counts as a change and
                // notifies.
                if (!newValue.HasValue && !_value.HasValue || newValue.HasValue && _value.HasValue && EqualityComparer<TValue>.Default.Equals(newValue.Value, _value.Value)) {
                    return;
                }
                oldValue = _value;
                _value = newValue;
            }
            _viewModel.RaisePropertyChanged(_propertyName);
            FireChangedEvents(oldValue, newValue);
        }

        private void FireChangedEvents(TValue? oldValue, TValue? newValue) {
            ValueChanged?.Invoke(oldValue, newValue);
            Changed?.Invoke();
        }
    }

    /// <summary>
    /// Extension factories that build calculated fields. Overloads without an initial value call
    /// valueFunc once at creation to obtain one, and the nullable overloads take their parameters
    /// in a different order from the core ones.
    /// </summary>
    public static class CalculatedFields {
        public static ICalculatedField<T> CreateCalculatedField<T>(this IViewModelWithRaisePropertyChanged viewModel, string propertyName, Func<T> valueFunc, T initialValue) =>
            CreateCalculatedField(viewModel, propertyName, initialValue, valueFunc, onChanged: null);

        public static ICalculatedField<T> CreateCalculatedField<T>(this IViewModelWithRaisePropertyChanged viewModel, string propertyName, Func<T> valueFunc) =>
            CreateCalculatedField(viewModel, propertyName, valueFunc(), valueFunc, onChanged: null);

        public static ICalculatedField<T> CreateCalculatedField<T>(this IViewModelWithRaisePropertyChanged viewModel, string propertyName, Func<T> valueFunc, Action onChanged) =>
            CreateCalculatedField(viewModel, propertyName, valueFunc(), valueFunc, onChanged);

        /// <summary>
        /// The core factory. onChanged is attached to Changed, so it runs after PropertyChanged and
        /// ValueChanged on each effective Refresh; a null onChanged attaches nothing.
        /// </summary>
        public static ICalculatedField<T> CreateCalculatedField<T>(this IViewModelWithRaisePropertyChanged viewModel, string propertyName, T initialValue, Func<T> valueFunc, Action onChanged) {
            var result = new CalculatedField<T>(viewModel, propertyName, valueFunc, initialValue);
            if (onChanged != null) {
                result.Changed += onChanged;
            }
            return result;
        }

        public static ICalculatedField<T?> CreateCalculatedField<T>(this IViewModelWithRaisePropertyChanged viewModel, string propertyName, Func<T?> valueFunc, T? initialValue) where T : struct =>
            CreateCalculatedField(viewModel, propertyName, initialValue, valueFunc, onChanged: null);

        public static ICalculatedField<T?> CreateCalculatedField<T>(this IViewModelWithRaisePropertyChanged viewModel, string propertyName, Func<T?> valueFunc) where T : struct =>
            CreateCalculatedField(viewModel, propertyName, valueFunc(), valueFunc, onChanged: null);

        public static ICalculatedField<T?> CreateCalculatedField<T>(this IViewModelWithRaisePropertyChanged viewModel, string propertyName, Func<T?> valueFunc, Action onChanged) where T : struct =>
            CreateCalculatedField(viewModel, propertyName, valueFunc(), valueFunc, onChanged);

        /// <summary>
        /// Same as the non-nullable core factory, but builds the nullable variant, which has its
        /// own null-aware equality check.
        /// </summary>
        public static ICalculatedField<T?> CreateCalculatedField<T>(this IViewModelWithRaisePropertyChanged viewModel, string propertyName, T? initialValue, Func<T?> valueFunc, Action onChanged) where T : struct {
            var result = new CalculatedFieldForNullableValue<T>(viewModel, propertyName, valueFunc, initialValue);
            if (onChanged != null) {
                result.Changed += onChanged;
            }
            return result;
        }
    }
}
