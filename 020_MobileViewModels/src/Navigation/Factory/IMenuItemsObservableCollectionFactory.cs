/*
 * Creates a UI-thread collection of menu item view models, the same type IMenuViewModel exposes as
 * MenuItems.
 */
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Navigation.Items;
namespace Mobile.ViewModels.Navigation.Factory
{
    public interface IMenuItemsObservableCollectionFactory
    {
        IUIThreadCollection<IMenuItemViewModelBase> Create();
    }
}
