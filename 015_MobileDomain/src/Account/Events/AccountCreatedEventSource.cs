/*
 * Single shared relay for account-created notifications: any holder calls Raise, and
 * AccountCreated subscribers receive the passed arguments through the Raise extension.
 */
using System;

using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.Domain.Account.Events
{
	[Export(InstanceKind.Single, typeof(IAccountCreatedEventSource))]
	public class AccountCreatedEventSource: IAccountCreatedEventSource
	{	
		public event Action<AccountCreatedEventArgs> AccountCreated;
		
		public void Raise(AccountCreatedEventArgs accountCreatedEventArgs)
		{
			AccountCreated.Raise(accountCreatedEventArgs);
		}
	}
}
