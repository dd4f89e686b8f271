/*
 * Turns a copy-strategy event's info into display values shared by the strategy blotter items. The
 * fee percentages, the ROI rate and the ROI list pass through unchanged. Account, minimum
 * investment and volume fee are preformatted strings.
 */
using Common.Domain.Account;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Copy.Roi;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using System.Collections.Generic;

namespace Mobile.ViewModels.Blotter.Items.Copy
{
  [Export(InstanceKind.PerDependency, typeof(ICopyStrategyContentViewModel))]
  public class CopyStrategyContentViewModel : ViewModel, ICopyStrategyContentViewModel
  {
    public CopyStrategyContentViewModel(ICopyStrategyEventInfo info, IMoneyFormatter moneyFormatter)
    {
      // An unknown environment type falls back to Live.
      EnvironmentType = info.TraderCredentials.GetEnvironmentTypeOrDefault(EnvironmentType.Live);
      Account = info.TraderCredentials.GetEnvironmentAndLoginFormatted(" - ");
      // A null MinInvestment is formatted as 0 in the deposit currency.
      MinInvestment = moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(info.MinInvestment.GetValueOrDefault(), info.DepositCurrency, info.TraderCredentials?.DepositAssetCurrencyDigits);
      ManagementFeeInPercent = info.ManagementFeeInPercent;
      PerformanceFeeInPercent = info.PerformanceFeeInPercent;
      // The label is fixed as USD whatever the deposit currency. N0 rounds to a whole number with
      // group separators, so a fee of 1234.4 becomes "USD 1,234" in an en-US culture, and a null
      // fee becomes "USD 0".
      VolumeFee = $@"USD {info.VolumeFee.GetValueOrDefault():N0} {MobileStrings.PerMil}";
      AllTimeTwroiRate = info.AllTimeTwroiRate;
      Rois = info.Rois;
    }

    public EnvironmentType EnvironmentType { get; }
    public string Account { get; }
    public decimal AllTimeTwroiRate { get; }
    public string MinInvestment { get; }
    public decimal? ManagementFeeInPercent { get; }
    public decimal? PerformanceFeeInPercent { get; }
    public string VolumeFee { get; }
    public IReadOnlyList<Roi> Rois { get; }
  }
}
