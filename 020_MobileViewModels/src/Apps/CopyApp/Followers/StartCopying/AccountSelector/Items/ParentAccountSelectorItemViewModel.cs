/*
 * View model for a parent trader account in the selector. It shows a short display title and a
 * details line that ends with the formatted balance. Both are calculated fields, and both are
 * refreshed together whenever the account raises Updated. IsLive is read once in the constructor
 * and does not follow later updates. Dispose only detaches the update handler.
 */
using Core.Container.Attributes;
using Common.Domain.CId.Account;
using Common.ViewModels.Formatting;
using Common.ViewModels.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
	[Export(InstanceKind.PerDependency, "Copy", typeof(IParentAccountSelectorItemViewModel))]
	public sealed class ParentAccountSelectorItemViewModel : ViewModel, IParentAccountSelectorItemViewModel
	{
		private readonly ICIdTraderAccountDisplayTextProvider _cIdTraderAccountDisplayTextProvider;
		private readonly IMoneyFormatter _moneyFormatter;
		private readonly ICalculatedField<string> _parentAccountDetailsField;
		private readonly ICalculatedField<string> _titleField;

		public ParentAccountSelectorItemViewModel(ICIdTraderAccount cIdTraderAccount,
			ICIdTraderAccountDisplayTextProvider cIdTraderAccountDisplayTextProvider,
			IMoneyFormatter moneyFormatter)
		{
			_cIdTraderAccountDisplayTextProvider = cIdTraderAccountDisplayTextProvider;
			_moneyFormatter = moneyFormatter;

			Account = cIdTraderAccount;

			_titleField =
				CalculatedFields.CreateCalculatedField<string>(this, nameof(Title), CalculateTitle);
			_parentAccountDetailsField =
				CalculatedFields.CreateCalculatedField<string>(this,
					nameof(ParentAccountDetails),
					CalculateParentAccountDetails);

			// Copied once; OnAccountUpdated does not refresh it, so a later change on the account
			// is not shown.
			IsLive = cIdTraderAccount.IsLive;

			Account.Updated += OnAccountUpdated;
		}

		public ICIdTraderAccount Account { get; }
		public bool IsLive { get; }
		public string Title => _titleField.Value;
		public string ParentAccountDetails => _parentAccountDetailsField.Value;

		private void OnAccountUpdated()
		{
			// Both fields are refreshed on any update, because both read from the same account.
			_titleField.Refresh();
			_parentAccountDetailsField.Refresh();
		}

		private string CalculateTitle()
		{
			return _cIdTraderAccountDisplayTextProvider.GetShortDisplayText(Account);
		}

		private string CalculateParentAccountDetails()
		{
			var accountDetails = _cIdTraderAccountDisplayTextProvider.GetShortDetailsText(Account);

			// A missing balance shows as "-". For example, details text "A" with no balance gives
			// "A; " plus the localized balance label and " -;".
			var balance = Account.Balance != null
				? _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(Account.Balance.Value,
					Account.DepositCurrency,
					Account.DepositCurrencyDigits)
				: "-";

			// Details and balance are each followed by a semicolon, so the line always ends with
			// ";".
			return $"{accountDetails}; {MobileStrings.BalanceColon} {balance};";
		}

		public void Dispose()
		{
			Account.Updated -= OnAccountUpdated;
		}
	}
}
