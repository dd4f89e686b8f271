/*
 * Wraps a value source of one type and exposes a converted Value for binding. It raises a change
 * notification for Value when the source invalidates. On dispose it releases the source only when
 * that source is a per-dependency one.
 */
using System;
using System.ComponentModel;
using Common.Domain.Listeners;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;

namespace Common.ViewModels.ValueSources
{
    public class ConvertibleValueSourceViewModel<TViewModelValue, TSourceValue> : ValueSourceViewModelBase<TSourceValue>,
        IValueSourceViewModel<TViewModelValue>
    {
        /// <summary>
        /// One cached args instance is shared by all instances of each generic type, so
        /// notifications allocate nothing.
        /// </summary>
        private static readonly PropertyChangedEventArgs _valueChangedArgs = new PropertyChangedEventArgs(
            nameof(Value));

        private readonly Func<TSourceValue, TViewModelValue> _converter;

        private readonly IValueSource<TSourceValue> _valueSource;

        public ConvertibleValueSourceViewModel(
            IValueSource<TSourceValue> valueSource, Func<TSourceValue, TViewModelValue> converter) : base(valueSource)
        {
            _valueSource = valueSource;
            _converter = converter;
        }

        /// <summary>
        /// The converter runs on every read; only the source value is cached by the base class.
        /// </summary>
        public TViewModelValue Value => _converter(InnerValue);

        protected override void RaiseValueChanged()
        {
            RaisePropertyChanged(_valueChangedArgs);
        }

        protected override void InternalDispose()
        {
            // Other sources are not disposed here; only per-dependency ones go through
            // DisposeIfDisposable.
            if (_valueSource is IValueSourcePerDependency<TSourceValue>)
            {
                _valueSource.DisposeIfDisposable();
            }

            base.InternalDispose();
        }
    }
}
