using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Mobile.ViewModels.Navigation.Items;

namespace Mobile.ViewModels.Navigation
{
    /// <summary>
    /// The visible menu items; any change of visibility is raised as a reset.
    /// </summary>
    public interface IMenuItemsObservableCollection : IEnumerable<IMenuItemViewModelBase>, INotifyCollectionChanged, IDisposable
    {
    }
}
