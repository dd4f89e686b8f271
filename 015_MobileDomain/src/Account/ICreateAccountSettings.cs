/*
 * Read-only view of the values an account-creation flow starts from: permitted account types,
 * defaults and deposit currencies.
 */
using System.Collections.Generic;

using Core.GuiSettings.Model.AccountCreation;

namespace Mobile.Domain.Account
{
	public interface ICreateAccountSettings
	{
		AccountType AllowedAccountTypes { get; }
		
		string DefaultDepositCurrency { get; }
		
		int DefaultLeverage { get; }
		
		IReadOnlyList<string> DepositCurrencies { get; }
	}
}
