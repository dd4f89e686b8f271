/*
 * Builds the details line for a trader account, extending the base class's display text helpers.
 */
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.ViewModels.Login;

namespace Mobile.ViewModels.Accounts.Selector
{
	public class CIdTraderAccountDisplayTextProvider : CIdTraderAccountDisplayTextProviderBase, ICIdTraderAccountDisplayTextProvider
	{
		public string GetShortDetailsText(ICIdTraderAccount cIdTraderAccount)
		{
			// The login appears here only when the title shows the account name. For example, a
			// leverage of 100 renders as 1:100.
			return CredentialsDescriptionComposer.ComposeWithSeparator(" - ",
				GetLoginOrNull(cIdTraderAccount),
				cIdTraderAccount.AccountType.ToLocalizedString(),
				cIdTraderAccount.DepositCurrency,
				GetFormattedLeverage(cIdTraderAccount),
				GetLimitedRiskOrNull(cIdTraderAccount));
		}
	}
}
