/*
 * A disposable value source view model that can be sorted by its current value, using the default
 * comparer for TValue.
 */
using System.Collections.Generic;
using Common.Domain.Equality;
using Common.Domain.ValueSources;

namespace Common.ViewModels.ValueSources
{
    public class ComparableValueSourceViewModel<TValue> : DisposableValueSourceViewModel<TValue>,
        IComparableValueSourceViewModel<TValue>
    {
        public ComparableValueSourceViewModel(IValueSourcePerDependency<TValue> valueSource)
            : base(valueSource)
        {
        }

        public int CompareTo(object obj)
        {
            var other = obj as IValueSourceViewModel<TValue>;

            // Null, or any object that is not a value source view model of TValue, returns 1 and
            // places this instance after it.
            return other != null ? Comparer<TValue>.Default.Compare(Value, other.Value) : 1;
        }
    }
}
