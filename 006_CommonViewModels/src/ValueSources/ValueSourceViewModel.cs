/*
 * General view model over any value source. It exposes the cached value as Value, raises a
 * property change for Value whenever the source invalidates, and never disposes the source.
 */
using System.ComponentModel;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.ValueSources
{
    public class ValueSourceViewModel<TValue> : ValueSourceViewModelBase<TValue>, IValueSourceViewModel<TValue>
    {
        private static readonly PropertyChangedEventArgs _valueChangedArgs = new PropertyChangedEventArgs(
            nameof(Value));

        public ValueSourceViewModel(IValueSource<TValue> valueSource, ThreadKind threadKind = ThreadKind.UI)
            : base(valueSource, threadKind)
        {
        }

        /// <summary>
        /// Wraps a fixed value in a ConstantValueSource bound to the UI thread.
        /// </summary>
        public ValueSourceViewModel(TValue value) : base(value)
        {
        }

        public TValue Value => InnerValue;

        protected override void RaiseValueChanged()
        {
            RaisePropertyChanged(_valueChangedArgs);
        }
    }
}
