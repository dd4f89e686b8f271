using System.Collections.Generic;
using System.Collections.Specialized;

namespace Common.ViewModels.Collections
{
    /// <summary>
    /// A sequence that notifies when its items change.
    /// </summary>
    public interface IObservableEnumerable<out T> : IEnumerable<T>, INotifyCollectionChanged
    {
    }
}
