/*
 * A selector entry that wraps one trader account.
 */
using Common.Domain.CId.Account;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
	public interface IAccountSelectorItem
	{
		ICIdTraderAccount Account { get; }
	}
}
