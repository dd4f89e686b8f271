/*
 * Carries the credentials of a newly created trading account to AccountCreated subscribers.
 */
using Common.Domain.Account;

namespace Mobile.Domain.Account.Events
{
	public class AccountCreatedEventArgs
	{
		public AccountCreatedEventArgs(ITraderCredentials traderCredentials)
		{
			TraderCredentials = traderCredentials;
		}
		
		public ITraderCredentials TraderCredentials { get; }
	}
}
