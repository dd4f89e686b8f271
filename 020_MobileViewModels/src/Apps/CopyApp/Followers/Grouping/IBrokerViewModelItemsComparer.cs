/*
 * Orders expandable parent account rows through the shared item comparer contract, adding nothing.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
    public interface IBrokerViewModelItemsComparer : Common.ViewModels.Collections.Sorting.IItemsComparer<IExpandableParentAccountViewModel>
    {
    }
}
