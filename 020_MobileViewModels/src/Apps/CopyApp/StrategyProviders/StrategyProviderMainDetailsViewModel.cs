/*
 * Exposes one strategy provider's summary as bindable values: name, nickname, currency, return,
 * leverage, live status, fees, commission and minimum investment. Each value is a calculated field
 * built from the provider and its Details, which may be null, so most fields fall back to null,
 * zero, false or a placeholder. One Updated handler refreshes every field when the provider
 * changes. Dispose detaches that handler.
 */
using Common.Domain.Extensions;
using Common.ViewModels.Formatting;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.LocalizedStrings;
using Mobile.LocalizedStrings.Symbols;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProviderMainDetailsViewModel))]
    public class StrategyProviderMainDetailsViewModel : ViewModel, IStrategyProviderMainDetailsViewModel
    {
        private readonly ICalculatedField<string> _commissionRateFormattedField;
        private readonly ICalculatedField<bool> _isDeletedField;
        private readonly ICalculatedField<decimal?> _leverageField;
        private readonly ICalculatedField<decimal?> _managementFeeField;
        private readonly ICalculatedField<string> _minInvestmentCurrencyField;
        private readonly ICalculatedField<string> _minInvestmentField;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ICalculatedField<decimal?> _performanceFeeField;
        private readonly ICalculatedField<decimal> _providerAllTimeTwroiField;
        private readonly ICalculatedField<bool> _strategyIsFreeField;
        private readonly ICalculatedField<bool> _strategyIsLiveField;
        private readonly IStrategyProvider _strategyProvider;
        private readonly ICalculatedField<string> _strategyProviderCurrencyField;
        private readonly ICalculatedField<string> _strategyProviderNameField;
        private readonly ICalculatedField<string> _userNicknameField;

        public StrategyProviderMainDetailsViewModel(IStrategyProvider strategyProvider,
                                                    IMoneyFormatter moneyFormatter)
        {
            _strategyProvider = strategyProvider;
            _moneyFormatter = moneyFormatter;

            // Name is read from the provider itself; most fields below read Details and must allow
            // for it being null.
            _strategyProviderNameField = CalculatedFields.CreateCalculatedField(this, nameof(StrategyProviderName), () => _strategyProvider.Name);

            _strategyProviderCurrencyField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(DepositCurrency),
                () => SymbolNameTranslator.Translate(_strategyProvider.Details?.DepositCurrency));

            _userNicknameField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(UserNickname),
                () => _strategyProvider.Details?.UserNickname);

            // Shows zero rather than null when Details is missing.
            _providerAllTimeTwroiField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(ProviderAllTimeTwroi),
                () => _strategyProvider.Details?.ProviderAllTimeTwroi ?? decimal.Zero);

            _leverageField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(Leverage),
                () => _strategyProvider.Details?.Leverage);

            // A provider whose Details is missing counts as not live.
            _strategyIsLiveField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsLive),
                () => _strategyProvider.Details?.IsLive ?? false);

            _strategyIsFreeField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsFree),
                CalculateIsFree);

            // IsFree reads the same status, so it is recomputed together with this field.
            _isDeletedField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsDeleted),
                () => _strategyProvider.Status == StrategyProviderStatus.Deleted);

            _minInvestmentField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(MinInvestment),
                CalculateMinInvestment);

            _minInvestmentCurrencyField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(MinInvestmentCurrency),
                CalculateMinInvestmentCurrency);

            _managementFeeField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(ManagementFeeInPercent),
                () => _strategyProvider.Details?.ManagementFeePercent);

            _performanceFeeField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(PerformanceFeeInPercent),
                () => _strategyProvider.Details?.PerformanceFeePercent);

            _commissionRateFormattedField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(CommissionRateInUsdFormatted),
                FormatCommissionRateSymbol);

            _strategyProvider.Updated += OnStrategyProviderUpdated;
        }

        public string StrategyProviderName => _strategyProviderNameField.Value;

        public string UserNickname => _userNicknameField.Value;

        public decimal ProviderAllTimeTwroi => _providerAllTimeTwroiField.Value;

        public string DepositCurrency => _strategyProviderCurrencyField.Value;

        public decimal? Leverage => _leverageField.Value;

        public bool IsLive => _strategyIsLiveField.Value;

        public string MinInvestmentCurrency => _minInvestmentCurrencyField.Value;

        public bool IsFree => _strategyIsFreeField.Value;

        public bool IsDeleted => _isDeletedField.Value;

        public string MinInvestment => _minInvestmentField.Value;

        public decimal? ManagementFeeInPercent => _managementFeeField.Value;

        public decimal? PerformanceFeeInPercent => _performanceFeeField.Value;

        public string CommissionRateInUsdFormatted => _commissionRateFormattedField.Value;

        /// <summary>
        /// Returns null when there is no commission rate. Fractional rates get two decimals and
        /// whole rates none: 1.5 becomes "1.50" and 1000 becomes "1,000", with separators from the
        /// current culture.
        /// </summary>
        private string FormatCommissionRateSymbol()
        {
            var commissionRate = _strategyProvider.Details?.CommissionRate;

            if (!commissionRate.HasValue)
            {
                return null;
            }

            return commissionRate.Value.HasFractionalPart()
                       ? string.Format("{0:n2}", commissionRate)
                       : string.Format("{0:n0}", commissionRate);
        }

        /// <summary>
        /// Uses three states. Missing Details gives an empty string. Details without a minimum
        /// gives "-". Otherwise the amount is formatted with the deposit currency's number of
        /// digits.
        /// </summary>
        private string CalculateMinInvestment()
        {
            if (_strategyProvider.Details == null)
            {
                return string.Empty;
            }

            if (!_strategyProvider.Details.MinInvestment.HasValue)
            {
                return "-";
            }

            return _moneyFormatter.FormatWithPrecision(
                _strategyProvider.Details.MinInvestment.Value,
                _strategyProvider.Details.DepositCurrencyDigits);
        }

        /// <summary>
        /// The currency is hidden when no minimum investment exists, so it matches the "-" or empty
        /// value of MinInvestment.
        /// </summary>
        private string CalculateMinInvestmentCurrency()
        {
            return _strategyProvider.Details?.MinInvestment == null
                       ? null
                       : SymbolNameTranslator.Translate(_strategyProvider.Details?.DepositCurrency);
        }

        /// <summary>
        /// A deleted provider is never free. Otherwise it is free when it is not live, or when the
        /// performance fee, management fee and commission are all exactly zero. Live with a 20%
        /// performance fee is not free. Because these values are compared with zero, a live
        /// provider with a missing commission rate is not free either.
        /// </summary>
        private bool CalculateIsFree()
        {
            if (_strategyProvider.Status == StrategyProviderStatus.Deleted)
            {
                return false;
            }

            // Unlike the other fields, this one expects Details to be present for any provider
            // that is not deleted.
            var details = _strategyProvider.Details.NotNull();

            return (!details.IsLive
                   || (details.PerformanceFeePercent == decimal.Zero
                       && details.ManagementFeePercent == decimal.Zero
                       && details.CommissionRate == decimal.Zero));
        }

        /// <summary>
        /// Refreshes every field, since a single Updated event gives no detail about which values
        /// changed.
        /// </summary>
        private void OnStrategyProviderUpdated()
        {
            _strategyProviderNameField.Refresh();
            _userNicknameField.Refresh();
            _providerAllTimeTwroiField.Refresh();
            _strategyProviderCurrencyField.Refresh();
            _strategyIsLiveField.Refresh();
            _minInvestmentField.Refresh();
            _minInvestmentCurrencyField.Refresh();
            _managementFeeField.Refresh();
            _performanceFeeField.Refresh();
            _commissionRateFormattedField.Refresh();
            _leverageField.Refresh();
            _strategyIsFreeField.Refresh();
            _isDeletedField.Refresh();
        }

        /// <summary>
        /// Detaches from the provider, which may outlive this view model.
        /// </summary>
        public void Dispose()
        {
            _strategyProvider.Updated -= OnStrategyProviderUpdated;
        }
    }
}
