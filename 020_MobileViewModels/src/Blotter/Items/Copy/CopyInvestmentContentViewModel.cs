/*
 * Holds the investment details shared by the "following" blotter rows, built once from an
 * ICopyInvestmentEventInfo. The account label and environment type both come from the sub-account
 * trader credentials. The current amount is formatted with the deposit currency and digits, and
 * the ROI data and all-time return rate are passed through unchanged. Every property is set in the
 * constructor and never changes afterwards.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Copy.Roi;
using static Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Blotter.Items.Copy
{
    /// <summary>
    /// Registered with the container as ICopyInvestmentContentViewModel with the PerDependency
    /// kind; the row view models obtain it through an IFactory keyed on ICopyInvestmentEventInfo.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ICopyInvestmentContentViewModel))]
    public class CopyInvestmentContentViewModel : Base.ViewModel,
        ICopyInvestmentContentViewModel
    {
        public CopyInvestmentContentViewModel(ICopyInvestmentEventInfo eventInfo,
            IMoneyFormatter moneyFormatter)
        {
            // Sub-account credentials, not any top-level account, determine both the account label
            // and the environment type.
            var traderCredentials = eventInfo.SubAccountTraderCredentials;

            CopyTradingAccount = traderCredentials.GetEnvironmentAndLoginFormatted();
            AllTimeTwroiRate = eventInfo.AllTimeTwroiRate;
            Rois = eventInfo.Rois;
            // Uses the optional-precision variant, unlike the follower rows, passing the deposit
            // currency and its digit count.
            CurrentInvestment = moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(eventInfo.Amount,
                eventInfo.DepositCurrency,
                eventInfo.DepositCurrencyDigits);
            EnvironmentType = traderCredentials.GetEnvironmentTypeOrDefault();
            StrategyProviderName = eventInfo.StrategyProviderName;
        }

        public string StrategyProviderName { get; }
        public EnvironmentType EnvironmentType { get; }
        public string CopyTradingAccount { get; }
        public decimal AllTimeTwroiRate { get; }
        public string CurrentInvestment { get; }
        public IReadOnlyList<Roi> Rois { get; }
    }
}
