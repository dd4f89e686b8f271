/*
 * Builds the display strings for a blotter entry about copy commissions the user paid to follow a
 * strategy. The constructor formats every value once from the blotter item, so the view model
 * holds no later state. Its one command rebuilds the back stack to the follower's investment
 * details and reports the tap to analytics. Dispose releases that command and then the base.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.ViewModels.Formatting;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Blotter.Analytic.Events;
using Mobile.ViewModels.Blotter.ValueSources;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Blotter.Items.Copy
{
  public class CopyPaidCommissionsBlotterItemViewModel : BlotterItemViewModelBase, ICopyPaidCommissionsBlotterItemViewModel
  {
    public CopyPaidCommissionsBlotterItemViewModel(
      ICopyPaidCommissionsBlotterItem blotterItem,
      IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
      IMoneyFormatter moneyFormatter,
      INavigationService navigationService,
      INavigationCommandFactory navigationCommandFactory,
      IAnalyticService analyticService) : base(blotterItem, blotterTimeValueSourceFactory, analyticService)
    {
      // The amount is passed through Math.Abs before formatting, so a paid amount of -12.5 is
      // shown as 12.5. The currency digits come from the sub-account credentials and are null when
      // those credentials are null.
      string title = moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(Math.Abs(blotterItem.PaidAmount), blotterItem.Currency, blotterItem.SubAccountTraderCredentials?.DepositAssetCurrencyDigits);
      // The formatted amount is computed once and reused, so the title and PaidAmount always show
      // the same text.
      Title = string.Format(MobileStrings.YouPaid_0_ForFollowing_1_Strategy, title, blotterItem.StrategyProviderName);
      Account = blotterItem.SubAccountTraderCredentials.GetAccountText();
      PaidAmount = title;
      // The three fee and balance lines are also made non-negative with Math.Abs. They use the
      // deposit asset display name from the credentials as their currency label, not
      // blotterItem.Currency as the title does.
      ManagementFee = moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(Math.Abs(blotterItem.ManagementFee), blotterItem.SubAccountTraderCredentials?.DepositAssetDisplayName, blotterItem.SubAccountTraderCredentials?.DepositAssetCurrencyDigits);
      CurrentBalance = moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(Math.Abs(blotterItem.CurrentBalance), blotterItem.SubAccountTraderCredentials?.DepositAssetDisplayName, blotterItem.SubAccountTraderCredentials?.DepositAssetCurrencyDigits);
      PerformanceFee = moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(Math.Abs(blotterItem.PerformanceFee), blotterItem.SubAccountTraderCredentials?.DepositAssetDisplayName, blotterItem.SubAccountTraderCredentials?.DepositAssetCurrencyDigits);
      TransactionIds = blotterItem.TransactionIds;
      // When the credentials are null, the environment and login arguments are null, and
      // string.Format renders null arguments as empty text.
      Description = string.Format(MobileStrings.CopyCommissionsFor_0_StrategyHaveBeenWithdrawnFromYour_1_CopyTrading_Account_2, blotterItem.StrategyProviderName, blotterItem.SubAccountTraderCredentials?.EnvironmentType?.ToNonLocalizedString(), blotterItem.SubAccountTraderCredentials?.Login);
      // Without a known environment type, the item is shown as Live.
      EnvironmentType = blotterItem.SubAccountTraderCredentials.GetEnvironmentTypeOrDefault(EnvironmentType.Live);
      ShowDetailsText = MobileStrings.GoToInvestment;
      // The analytics listener is attached to the same command, so each execution both rebuilds
      // the back stack and tracks the tap. The follower id is read when the command runs, through
      // the captured blotterItem.
      NavigateToInvestmentCommand = navigationCommandFactory.Create(() => navigationService.SetBackStack(BackStackConfigurationFactory.CopyApp.CreateWithFollowerDetails(blotterItem.FollowerId))).AddOnExecuteListener(() => AnalyticService.Track(new GoToInvestmentTapAnalyticEvent(ItemId, AnalyticItemType)));
    }

    public string Title { get; }
    public string PaidAmount { get; }
    public string Account { get; }
    public string Description { get; }
    public string CurrentBalance { get; }
    public string ManagementFee { get; }
    public string PerformanceFee { get; }
    public string TransactionIds { get; }
    public EnvironmentType EnvironmentType { get; }
    public string ShowDetailsText { get; }
    public IMobileCommand NavigateToInvestmentCommand { get; }

    /// <summary>
    /// Disposes the navigation command before the base, which releases base-held resources.
    /// </summary>
    public override void Dispose()
    {
      NavigateToInvestmentCommand.Dispose();
      base.Dispose();
    }
  }
}
