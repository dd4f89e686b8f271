/*
 * Builds the display texts for a completed withdrawal once, in the constructor. The amount and the
 * remaining balance are formatted with the credentials' deposit asset name and digits. A
 * description naming the environment and login is produced only when an environment type is known.
 */
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.ViewModels.Formatting;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.ValueSources;

namespace Mobile.ViewModels.Blotter.Items.Withdrawal
{
    public class WithdrawalItemViewModel : BlotterItemViewModelBase, IWithdrawalItemViewModel
    {
        public WithdrawalItemViewModel(IWithdrawalBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory, IMoneyFormatter moneyFormatter, IAnalyticService analyticService) : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            // With no credentials, the null-conditional reads pass null for the asset name and
            // digits instead of throwing here.
            var amount = moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(item.Amount, item.TraderCredentials?.DepositAssetDisplayName, item.TraderCredentials?.DepositAssetCurrencyDigits);

            Title = string.Format(MobileStrings._0_WithdrawalSuccessful, amount);

            // Empty when either the credentials or their EnvironmentType is null; otherwise the
            // environment name is inserted untranslated via ToNonLocalizedString.
            Description = item.TraderCredentials?.EnvironmentType == null
                ? string.Empty
                : string.Format(MobileStrings._0_HasBeenWithdrawnFromYour_1_Account_2,
                    amount, item.TraderCredentials.EnvironmentType.Value.ToNonLocalizedString(), item.TraderCredentials.Login);


            Account = item.TraderCredentials.GetAccountText();

            TransactionId = item.TransactionId;

            // Formatted with the same asset name and digits as the amount, so both read in one
            // currency.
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
