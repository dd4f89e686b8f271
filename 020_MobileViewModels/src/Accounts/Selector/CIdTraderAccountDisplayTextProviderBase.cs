/*
 * Provides shared text helpers for showing a trader account. The short text is the account name,
 * or the login when the name is empty. The long form puts an environment symbol in front and adds
 * the deposit currency and a swap-free marker after. The protected helpers feed the derived
 * details text, so that the name and the login never both land in the same line.
 */
using Core.Framework.Extension;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.ViewModels.Login;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Accounts.Selector
{
	public abstract class CIdTraderAccountDisplayTextProviderBase
	{
		public const string NegativeSquaredLatinCapitalLetterL = "🅻";
		public const string NegativeSquaredLatinCapitalLetterD = "🅳";

		public string GetLongDisplayText(ICIdTraderAccount cIdTraderAccount)
		{
			var environmentTypeSymbol = GetEnvironmentTypeSymbol(cIdTraderAccount);
			// Inner parts are joined with " - " and outer parts with a space. For example, a live
			// swap-free account named Main in USD gives the L symbol, then "Main - USD", then
			// "(sh)".
			var displayText = CredentialsDescriptionComposer.ComposeWithSeparator(" - ",
				GetShortDisplayText(cIdTraderAccount),
				cIdTraderAccount.DepositCurrency);
			var swapFreeOrNull = GetSwapFreeOrNull(cIdTraderAccount);

			return CredentialsDescriptionComposer.ComposeWithSeparator(" ", environmentTypeSymbol, displayText, swapFreeOrNull);
		}

		public string GetShortDisplayText(ICIdTraderAccount cIdTraderAccount)
		{
			return GetAccountNameOrLogin(cIdTraderAccount);
		}

		private static string GetSwapFreeOrNull(ICIdTraderAccount cIdTraderAccount)
		{
			return cIdTraderAccount.IsSwapFree ? "(sh)" : null;
		}

		private static string GetEnvironmentTypeSymbol(ICIdTraderAccount cIdTraderAccount)
		{
			return cIdTraderAccount.IsLive
				? NegativeSquaredLatinCapitalLetterL
				: NegativeSquaredLatinCapitalLetterD;
		}

		private static string GetAccountNameOrLogin(ICIdTraderAccount cIdTraderAccount)
		{
			return cIdTraderAccount.AccountName.HasChars()
				? cIdTraderAccount.AccountName
				: cIdTraderAccount.TraderLogin.ToString();
		}

		protected static string GetFormattedLeverage(ICIdTraderAccount cIdTraderAccount)
		{
			return $"1:{cIdTraderAccount.Leverage}";
		}

		protected static string GetLoginOrNull(ICIdTraderAccount cIdTraderAccount)
		{
			// Mirrors GetAccountNameOrLogin: it returns the login only when the name has taken the
			// title spot, and null otherwise.
			return cIdTraderAccount.AccountName.HasChars()
				? cIdTraderAccount.TraderLogin.ToString()
				: null;
		}

		protected static string GetLimitedRiskOrNull(ICIdTraderAccount cIdTraderAccount)
		{
			return cIdTraderAccount.IsLimitedRisk
				? "LR"
				: null;
		}
	}
}
