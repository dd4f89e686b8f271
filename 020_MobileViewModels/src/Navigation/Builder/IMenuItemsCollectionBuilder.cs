/*
 * Starts a new building context from which a menu item array is put together.
 */
namespace Mobile.ViewModels.Navigation.Builder
{
    public interface IMenuItemsCollectionBuilder
    {
        IMenuItemsCollectionBuildingContext Create();
    }
}
