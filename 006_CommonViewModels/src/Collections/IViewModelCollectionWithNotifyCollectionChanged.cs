using System.Collections.Specialized;

namespace Common.ViewModels.Collections
{
    /// <summary>
    /// A view model collection that also raises CollectionChanged for list bindings.
    /// </summary>
    public interface IViewModelCollectionWithNotifyCollectionChanged<out TViewModel> : IViewModelCollection<TViewModel>, INotifyCollectionChanged
    {
    }
}
