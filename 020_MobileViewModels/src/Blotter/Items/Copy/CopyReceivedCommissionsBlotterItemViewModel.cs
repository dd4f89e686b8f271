/*
 * Builds the display strings for a blotter entry about copy commissions the user received from a
 * strategy. The constructor formats all amounts once. It keeps the blotter item and the navigation
 * service, because Navigate runs later, when the user taps. That tap tracks an analytics event and
 * then rebuilds the back stack to open the strategy. Unlike the paid-commissions item, amounts are
 * formatted as they are, without Math.Abs, so their signs reach the formatter unchanged.
 */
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
  public class CopyReceivedCommissionsBlotterItemViewModel : BlotterItemViewModelBase, ICopyReceivedCommissionsBlotterItemViewModel
  {
    /// <summary>
    /// Kept for Navigate, which reads StrategyProviderId at tap time.
    /// </summary>
    private readonly ICopyReceivedCommissionsBlotterItem _blotterItem;
    private readonly INavigationService _navigationService;

    public CopyReceivedCommissionsBlotterItemViewModel(
      ICopyReceivedCommissionsBlotterItem blotterItem,
      IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
      IMoneyFormatter moneyFormatter,
      INavigationService navigationService,
      INavigationCommandFactory navigationCommandFactory,
      IAnalyticService analyticService) : base(blotterItem, blotterTimeValueSourceFactory, analyticService)
    {
      _blotterItem = blotterItem;
      _navigationService = navigationService;
      // The received amount uses the item's own Currency. The fee and balance lines below use the
      // deposit asset display name from the credentials instead. The digit count is null when the
      // credentials are null.
      string receivedAmount = moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(
        _blotterItem.ReceivedAmount, 
        _blotterItem.Currency, 
        _blotterItem.SubAccountTraderCredentials?.DepositAssetCurrencyDigits);

      // The same formatted string backs both the title and ReceivedAmount, so the two cannot
      // differ.
      Title = string.Format(MobileStrings.YouReceived_0_InCopyCommissions, receivedAmount);
      Account = _blotterItem.SubAccountTraderCredentials.GetAccountText();
      ReceivedAmount = receivedAmount;
      ManagementFee = moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(
        _blotterItem.ManagementFee,
        _blotterItem.SubAccountTraderCredentials?.DepositAssetDisplayName,
        _blotterItem.SubAccountTraderCredentials?.DepositAssetCurrencyDigits);
      CurrentBalance = moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(
        _blotterItem.CurrentBalance, 
        _blotterItem.SubAccountTraderCredentials?.DepositAssetDisplayName, 
        _blotterItem.SubAccountTraderCredentials?.DepositAssetCurrencyDigits);
      PerformanceFee = moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(
        _blotterItem.PerformanceFee,
        _blotterItem.SubAccountTraderCredentials?.DepositAssetDisplayName,
        _blotterItem.SubAccountTraderCredentials?.DepositAssetCurrencyDigits);
      // VolumeFee is shown only here among the commission items; the paid item has no such line.
      VolumeFee = moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(
        _blotterItem.VolumeFee,
        _blotterItem.SubAccountTraderCredentials?.DepositAssetDisplayName,
        _blotterItem.SubAccountTraderCredentials?.DepositAssetCurrencyDigits);
      TransactionId = _blotterItem.TransactionId;
      // A missing credentials object leaves the environment and login arguments null, which
      // string.Format renders as empty text.
      Description = string.Format(MobileStrings.CopyCommissionsFromYour_0_StrategyHaveBeenDepositedIntoYour_1_Account_2, _blotterItem.StrategyProviderName, _blotterItem.SubAccountTraderCredentials?.EnvironmentType?.ToNonLocalizedString(), _blotterItem.SubAccountTraderCredentials?.Login);
      // Without a known environment type, the item falls back to Live.
      EnvironmentType = _blotterItem.SubAccountTraderCredentials.GetEnvironmentTypeOrDefault(EnvironmentType.Live);
      // The command wraps the Navigate method, so analytics and navigation run in Navigate's
      // order.
      NavigateToStrategyCommand = navigationCommandFactory.Create(Navigate);
    }

    public string Title { get; }
    public string ReceivedAmount { get; }
    public string Account { get; }
    public string Description { get; }
    public string CurrentBalance { get; }
    public string ManagementFee { get; }
    public string PerformanceFee { get; }
    public string VolumeFee { get; }
    public string TransactionId { get; }
    public EnvironmentType EnvironmentType { get; }
    public IMobileCommand NavigateToStrategyCommand { get; }

    /// <summary>
    /// Tracks first and navigates second, so the tap is recorded even if the back-stack change
    /// replaces the current screen.
    /// </summary>
    private void Navigate()
    {
      AnalyticService.Track(new GoToStrategyTapAnalyticEvent(ItemId, AnalyticItemType));
      _navigationService.SetBackStack(BackStackConfigurationFactory.CopyApp.CreateWithStrategy(_blotterItem.StrategyProviderId));
    }

    /// <summary>
    /// Releases the command before the base disposal.
    /// </summary>
    public override void Dispose()
    {
      NavigateToStrategyCommand.Dispose();
      base.Dispose();
    }
  }
}
