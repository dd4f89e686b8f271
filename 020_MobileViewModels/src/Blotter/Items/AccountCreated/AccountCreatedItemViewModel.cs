/*
 * Presents a blotter item for a newly created account: a title with the live or demo kind and
 * trader login, plus the deposit currency, formatted leverage and localized account type.
 */
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.ViewModels.SymbolInfo;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.ValueSources;

namespace Mobile.ViewModels.Blotter.Items.AccountCreated
{
	public class AccountCreatedItemViewModel : BlotterItemViewModelBase, IAccountCreatedItemViewModel
	{
		public AccountCreatedItemViewModel(
			IAccountCreatedItem accountCreatedItem,
			IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
			ISymbolDynamicLeverageTierLeverageFormattingService leverageFormattingService,
			IAnalyticService analyticService)
			: base(accountCreatedItem, blotterTimeValueSourceFactory, analyticService)
		{
			IsLive = accountCreatedItem.Live;
			var isLiveLocalized = IsLive ? MobileStrings.Live : MobileStrings.Demo;
			// The localized Live or Demo word goes into the first format slot and the trader login
			// into the second, so a live account gets the Live string followed by its login as the
			// format arranges them.
			Title = string.Format(MobileStrings.AccountCreatedItemViewModel_Title, isLiveLocalized, accountCreatedItem.TraderLogin);

			DepositCurrency = accountCreatedItem.DepositCurrency;
			Leverage = leverageFormattingService.Format(accountCreatedItem.Leverage);
			AccountTypeString = accountCreatedItem.TraderAccountType.ToLocalizedString();
		}

		public string Title { get; }

		public bool IsLive { get; }

		public string DepositCurrency { get; }

		public string Leverage { get; }

		public string AccountTypeString { get; }
	}
}
