using System;

namespace Common.ViewModels.ValueSources
{
    /// <summary>
    /// A value source view model that can be sorted by its value.
    /// </summary>
    public interface IComparableValueSourceViewModel<out TValue> : IValueSourceViewModel<TValue>, IComparable
    {
    }
}
