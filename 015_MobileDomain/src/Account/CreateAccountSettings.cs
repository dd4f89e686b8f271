/*
 * Immutable holder for the values an account-creation flow starts from: allowed account types,
 * default deposit currency, default leverage and the deposit currency list, all fixed at
 * construction.
 */
using System.Collections.Generic;

using Core.GuiSettings.Model.AccountCreation;

namespace Mobile.Domain.Account
{
	public class CreateAccountSettings : ICreateAccountSettings
	{
		public CreateAccountSettings(
			AccountType allowedAccountTypes,
			string defaultDepositCurrency,
			int defaultLeverage,
			IReadOnlyList<string> depositCurrencies)
		{
			AllowedAccountTypes = allowedAccountTypes;
			DefaultDepositCurrency = defaultDepositCurrency;
			DefaultLeverage = defaultLeverage;
			// Stored exactly as passed; the factory in this document can hand in null here.
			DepositCurrencies = depositCurrencies;
		}
		
		#region ICreateAccountSettings
		
		public AccountType AllowedAccountTypes { get; }
		public string DefaultDepositCurrency { get; }
		
		public int DefaultLeverage { get; }
		
		public IReadOnlyList<string> DepositCurrencies { get; }
		
		#endregion
	}
}
