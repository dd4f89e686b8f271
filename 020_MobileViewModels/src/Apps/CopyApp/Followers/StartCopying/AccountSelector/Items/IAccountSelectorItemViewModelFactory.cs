/*
 * Wraps one domain account selector item in a copy account selector item view model.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
	public interface IAccountSelectorItemViewModelFactory
	{
		ICopyAccountSelectorItemViewModel Create(IAccountSelectorItem accountSelectorItem);
	}
}
