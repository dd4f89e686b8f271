/*
 * Turns a strategy's fees and minimum investment into display strings for the start-copying
 * screen. Each string lives in a calculated field tied to a property name and computed by its
 * Calculate method. A strategy provider update refreshes all four fields. Changes to the converted
 * minimum, the account currency name or its digits refresh only the minimum-investment string, the
 * one field that reads them. Every calculation yields an empty string while the strategy is
 * deleted or has no details, and Dispose detaches the handlers the constructor attached.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    using Base;
    using Common.Domain.Equality;
    using Common.Domain.ValueSources;
    using AccountSelector;
    using Common.ViewModels.Formatting;
    using Common.ViewModels.Threading;
    using Mobile.LocalizedStrings;
    using Mobile.Domain.Copy.StrategyProviders;

    public class StartCopyingFeesViewModel : ViewModel, IStartCopyingFeesViewModel
    {
        private readonly ICalculatedField<string> _commissionRateStringField;
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsValueSource;
        private readonly IDepositAssetNameValueSource _depositAssetNameValueSource;
        private readonly ICalculatedField<string> _managementFeeStringField;
        private readonly IMinInvestmentInCurrentTraderAccountCurrencyValueSource _minInvestmentInCurrentTraderAccountCurrencyValueSource;
        private readonly ICalculatedField<string> _minInvestmentStringField;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ICalculatedField<string> _performanceFeeStringField;
        private readonly IStrategyProvider _strategyProvider;

        public StartCopyingFeesViewModel(
            IStrategyProvider strategyProvider,
            IMinInvestmentInCurrentTraderAccountCurrencyValueSource minInvestmentInCurrentTraderAccountCurrencyValueSource,
            IDepositAssetNameValueSource depositAssetNameValueSource,
            IDepositAssetDigitsEagerValueSource depositAssetDigitsValueSource,
            IMoneyFormatter moneyFormatter)
        {
            _strategyProvider = strategyProvider;
            _minInvestmentInCurrentTraderAccountCurrencyValueSource = minInvestmentInCurrentTraderAccountCurrencyValueSource;
            _depositAssetNameValueSource = depositAssetNameValueSource;
            _depositAssetDigitsValueSource = depositAssetDigitsValueSource;
            _moneyFormatter = moneyFormatter;

            // Each field is bound to this view model under the matching property name, and the
            // public getters only return the field's current value.
            _minInvestmentStringField = CalculatedFields.CreateCalculatedField<string>(
                this, nameof(MinInvestmentString), CalculateMinInvestmentString);
            _performanceFeeStringField = CalculatedFields.CreateCalculatedField<string>(
                this, nameof(PerformanceFeeString), CalculatePerformanceFeeString);
            _managementFeeStringField = CalculatedFields.CreateCalculatedField<string>(
                this, nameof(ManagementFeeString), CalculateManagementFeeString);
            _commissionRateStringField = CalculatedFields.CreateCalculatedField<string>(
                this, nameof(CommissionRateString), CalculateCommissionRateString);

            _strategyProvider.Updated += OnStrategyProviderUpdated;
            // Method-group handlers on the same field instance compare equal, so the matching -=
            // in Dispose removes them.
            _minInvestmentInCurrentTraderAccountCurrencyValueSource.Invalidated += _minInvestmentStringField.Refresh;
            _depositAssetNameValueSource.Invalidated += _minInvestmentStringField.Refresh;
            _depositAssetDigitsValueSource.Invalidated += _minInvestmentStringField.Refresh;
        }

        public string MinInvestmentString => _minInvestmentStringField.Value;
        public string PerformanceFeeString => _performanceFeeStringField.Value;
        public string ManagementFeeString => _managementFeeStringField.Value;
        public string CommissionRateString => _commissionRateStringField.Value;

        private string CalculateCommissionRateString()
        {
            if (_strategyProvider.Status == StrategyProviderStatus.Deleted || _strategyProvider.Details == null)
                return string.Empty;

            // N0 shows group separators and no decimals, so 1234.4 becomes 1,234 in an en-US
            // culture. The text always has a USD prefix and a per-mil suffix, whatever the
            // strategy's currency.
            return $"USD {_strategyProvider.Details.CommissionRate:N0} {MobileStrings.PerMil}";
        }

        private string CalculateManagementFeeString()
        {
            if (_strategyProvider.Status == StrategyProviderStatus.Deleted || _strategyProvider.Details == null)
                return string.Empty;

            // P2 multiplies by 100 and keeps two decimals, so 0.02 reads as 2.00 percent, followed
            // by the per-annum text.
            return $"{_strategyProvider.Details.ManagementFeePercent:P2} {MobileStrings.PerAnnum}";
        }

        private string CalculatePerformanceFeeString()
        {
            if (_strategyProvider.Status == StrategyProviderStatus.Deleted || _strategyProvider.Details == null)
                return string.Empty;

            // Same P2 percent format as the management fee, but with no suffix.
            return _strategyProvider.Details.PerformanceFeePercent.ToString("P2");
        }

        private void OnStrategyProviderUpdated()
        {
            _minInvestmentStringField.Refresh();
            _performanceFeeStringField.Refresh();
            _managementFeeStringField.Refresh();
            _commissionRateStringField.Refresh();
        }

        private string CalculateMinInvestmentString()
        {
            if (_strategyProvider.Status == StrategyProviderStatus.Deleted || _strategyProvider.Details == null)
                return string.Empty;

            // A strategy with no minimum shows a dash, which keeps it apart from the empty string
            // used when data is missing.
            if (_strategyProvider.Details.MinInvestment == null)
                return "-";

            var minInvestmentInCurrentTraderAccountCurrency = _minInvestmentInCurrentTraderAccountCurrencyValueSource.Value;
            var currentTraderAccountCurrency = _depositAssetNameValueSource.Value;
            // If the account currency is unknown, the whole string stays empty even though the
            // strategy's own minimum is available.
            if (string.IsNullOrEmpty(currentTraderAccountCurrency))
                return string.Empty;

            // The first amount is always in the strategy's deposit currency with that currency's
            // digits.
            var minInvestmentString = _moneyFormatter.FormatWithPrecisionRoundUpAndPrefixAsSign(
                _strategyProvider.Details.MinInvestment.Value,
                _strategyProvider.Details.DepositCurrency,
                _strategyProvider.Details.DepositCurrencyDigits);

            // The converted amount is appended only when the currencies differ and a conversion
            // exists. For example, a 100 EUR minimum for a USD account with a converted value of
            // 108 gives the EUR text followed by (~ and the USD text).
            if (_strategyProvider.Details.DepositCurrency != currentTraderAccountCurrency 
                && minInvestmentInCurrentTraderAccountCurrency.HasValue)
            {
                var minInvestmentInCurrentTraderAccountCurrencyString = _moneyFormatter.FormatWithPrecisionRoundUpAndPrefixAsSign(
                    minInvestmentInCurrentTraderAccountCurrency.Value,
                    currentTraderAccountCurrency,
                    _depositAssetDigitsValueSource.Value);
                minInvestmentString += $" (~{minInvestmentInCurrentTraderAccountCurrencyString})";
            }

            return minInvestmentString;
        }

        /// <summary>
        /// Detaches the handlers, so the provider and the sources no longer reference this view
        /// model through them.
        /// </summary>
        public void Dispose()
        {
            _strategyProvider.Updated -= OnStrategyProviderUpdated;
            _minInvestmentInCurrentTraderAccountCurrencyValueSource.Invalidated -= _minInvestmentStringField.Refresh;
            _depositAssetDigitsValueSource.Invalidated -= _minInvestmentStringField.Refresh;
            _depositAssetNameValueSource.Invalidated -= _minInvestmentStringField.Refresh;
        }
    }
}
