/*
 * Orders account selector items through the shared item comparer contract; it declares no members
 * of its own.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
    public interface ICopyAccountSelectorItemViewModelComparer : Common.ViewModels.Collections.Sorting.IItemsComparer<Items.ICopyAccountSelectorItemViewModel>
    {
    }
}
