/*
 * Builds a read-only deposit card for the blotter from a deposit item. The constructor formats the
 * deposited amount and the resulting balance with the same money formatter, asset name and asset
 * digits, then fills the title, description, account, transaction id, note and environment type
 * once. Nothing is refreshed afterwards, so the card shows the item's values as they were at
 * construction.
 */
using Common.Domain.Account;
using Common.Domain.Analytic;
using Core.Container;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Blotter.ValueSources;
using Common.ViewModels.Formatting;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Blotter.Items.Deposit
{
    public class DepositItemViewModel : BlotterItemViewModelBase, IDepositItemViewModel
    {
        public DepositItemViewModel(IDepositBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IMoneyFormatter moneyFormatter, IAnalyticService analyticService) : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            // The amount is formatted once and reused in both Title and Description, so the two
            // always show the same text. When credentials are missing, the null-conditional access
            // passes null for the asset name and digits.
            string formatedAmount = moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(item.Amount, item.TraderCredentials?.DepositAssetDisplayName, item.TraderCredentials?.DepositAssetCurrencyDigits);
            Title = string.Format(MobileStrings._0_DepositSuccessful, formatedAmount);
            // Description is filled only when the credentials carry an environment type; otherwise
            // it keeps its empty-string initializer and never becomes null.
            if (item.TraderCredentials?.EnvironmentType != null)
            {
                Description = string.Format(MobileStrings._0_HasBeenDepositedIntoYour_1_account_2, formatedAmount, item.TraderCredentials.EnvironmentType.Value.ToNonLocalizedString(), item.TraderCredentials.Login);
            }
            Account = item.TraderCredentials.GetAccountText();
            TransactionId = item.TransactionId;
            // Balance uses the same asset name and digits as the amount, so both values on the
            // card follow one currency format.
            Balance = moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(item.Balance, item.TraderCredentials?.DepositAssetDisplayName, item.TraderCredentials?.DepositAssetCurrencyDigits);
            Note = item.Note;
            EnvironmentType = item.TraderCredentials.GetEnvironmentTypeOrDefault();
        }

        public EnvironmentType EnvironmentType { get; }
        public string Title { get; }
        public string Description { get; } = string.Empty;
        public string Account { get; }
        public long TransactionId { get; }
        public string Balance { get; }
        public string Note { get; }
    }
}
