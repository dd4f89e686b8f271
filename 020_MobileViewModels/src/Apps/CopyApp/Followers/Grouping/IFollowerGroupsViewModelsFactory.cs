/*
 * Factory for both grouping levels. It builds broker view models from a broker account selector
 * item, and expandable parent account view models from a single trader account.
 */
using Common.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
	public interface IFollowerGroupsViewModelsFactory
	{
		IBrokerViewModel CreateBrokerViewModel(BrokerAccountSelectorItem accountSelectorItem);
		IExpandableParentAccountViewModel CreateExpandableParentAccountViewModel(ICIdTraderAccount account);
	}
}
