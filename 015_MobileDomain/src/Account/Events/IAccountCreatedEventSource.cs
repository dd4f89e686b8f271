/*
 * Contract for publishing and subscribing to account-created notifications through one shared
 * source.
 */
using System;

namespace Mobile.Domain.Account.Events
{
	public interface IAccountCreatedEventSource
	{
		event Action<AccountCreatedEventArgs> AccountCreated;
		
		void Raise(AccountCreatedEventArgs args);
	}
}
