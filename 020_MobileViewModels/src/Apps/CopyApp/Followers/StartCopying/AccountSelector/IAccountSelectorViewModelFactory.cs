/*
 * Builds an account selector view model whose accounts are limited by the given trader account
 * filter.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.CId.Account;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
	public interface IAccountSelectorViewModelFactory
	{
		IAccountSelectorViewModel Create(IRepositoryItemsFilter<ICIdTraderAccount> itemsFilter);
	}
}
