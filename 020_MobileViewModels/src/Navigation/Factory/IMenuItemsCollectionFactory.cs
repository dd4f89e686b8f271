/*
 * Creates a sequence of menu item view models.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Navigation.Items;
namespace Mobile.ViewModels.Navigation.Factory
{
    public interface IMenuItemsCollectionFactory
    {
        IEnumerable<IMenuItemViewModelBase> Create();
    }
}
