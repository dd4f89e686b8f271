/*
 * Builds the size, commission and trade-limit rows for one symbol from its model, the asset class
 * trading mode, the deposit asset name and a display configuration. Every value is a constant
 * string, so the rows are rebuilt through UpdateProperties in four cases: after construction, when
 * the min-commission asset becomes ready, when this asset class's trading mode changes, and when a
 * non-empty deposit asset name arrives. Dispose detaches every subscription made in the
 * constructor and disposes the min-commission asset provider it created.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Assets;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.Services.AssetClass;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.SymbolInfo.Providers.Size
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolSizePropertiesProvider), typeof(ITradingModeChangedListener))]
    public class SymbolSizePropertiesProvider : SymbolPropertiesProviderBase, ISymbolSizePropertiesProvider, ITradingModeChangedListener
    {
        private const string Zero = "0";
        private const int UsdDigits = 2;
        private readonly IAssetClassSettings _assetClassSettings;
        private readonly ISymbolSizePropertiesConfiguration _configuration;
        private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IStakeFormatter _stakeFormatter;
        private readonly IMinCommissionAssetProvider? _minCommissionAssetProvider;
        private readonly ISymbolPropertyViewModelFactory _symbolPropertyViewModelFactory;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public SymbolSizePropertiesProvider(
            ISymbol symbolModel, 
            IAssetClassSettingsService assetClassSettingsService, 
            IMinCommissionAssetProviderFactory minCommissionAssetProviderFactory, 
            ISymbolPropertyViewModelFactory symbolPropertyViewModelFactory,
            ISymbolSizePropertiesConfiguration configuration, 
            IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource, 
            IStakeFormatter stakeFormatter, 
            IMoneyFormatter moneyFormatter, 
            ITradingAccountInfo tradingAccountInfo) : base(symbolModel)
        {
            _symbolPropertyViewModelFactory = symbolPropertyViewModelFactory;
            _configuration = configuration;
            _stakeFormatter = stakeFormatter;
            _moneyFormatter = moneyFormatter;
            _tradingAccountInfo = tradingAccountInfo;
            _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
            // The min-commission asset provider exists only when commission rows are visible. The
            // Asset branch below relies on this to dereference it safely.
            if (_configuration.IsCommissionVisible)
            {
                _minCommissionAssetProvider = minCommissionAssetProviderFactory.Create(SymbolModel);
                _minCommissionAssetProvider.IsReadyChanged += OnMinCommissionAssetProviderIsReadyChanged;
            }
            // Settings are fetched for the symbol's asset class. Their trading mode chooses
            // between units and quantity rows.
            _assetClassSettings = assetClassSettingsService.GetSettings(SymbolModel.AssetClass);
            _assetClassSettings.TradingModeChangedEvent.AddListener(this, true);
            _depositAssetNameEagerValueSource.Invalidated += OnDepositDepositAssetNameInvalidated;
            UpdateProperties();
        }

        private void OnMinCommissionAssetProviderIsReadyChanged()
        {
            UpdateProperties();
        }

        /// <summary>
        /// Rebuilds only when the notification is for this symbol's exact asset class instance.
        /// Other classes are ignored.
        /// </summary>
        public void OnTradingModeChanged(IAssetClass assetClass)
        {
            if (ReferenceEquals(assetClass, SymbolModel.AssetClass))
            {
                UpdateProperties();
            }
        }

        /// <summary>
        /// A notification that leaves the name empty is skipped. The rows built so far stay in
        /// place until a usable name arrives.
        /// </summary>
        private void OnDepositDepositAssetNameInvalidated()
        {
            if (_depositAssetNameEagerValueSource.Value.HasChars())
            {
                UpdateProperties();
            }
        }

        protected override IEnumerable<ISymbolPropertyViewModel> CreateProperties()
        {
            // Lot size is hidden for fake spread betting accounts, even when the configuration
            // shows it.
            if (_configuration.IsLotSizeVisible && !IsFakeSpreadBetting())
            {
                yield return CreateSymbolProperty(MobileStrings.SymbolInformation_LotSize, 
                    SymbolModel.LotSize.ConvertToLongVolumeString(SymbolModel, true));
            }

            if (_configuration.IsCommissionVisible)
            {
                var commissionType = SymbolModel.CommissionType;
                var baseCommission = SymbolModel.BaseCommission;
                var commissionValue = GetCommissionValue(commissionType, baseCommission);
                var commissionHeader = GetCommissionHeader(commissionType, baseCommission);
                yield return CreateSymbolProperty(commissionHeader, commissionValue);
                // A zero minimum commission adds no minimum-commission row. Any non-zero value
                // adds exactly one row, or throws for an unknown type.
                if (SymbolModel.MinCommission != 0)
                {
                    string value;
                    var minCommissionType = SymbolModel.MinCommissionType;
                    switch (minCommissionType)
                    {
                        case MinCommissionType.Asset:
                            // The asset's digit count is known only once the provider is ready.
                            // Until then the row shows the Loading text, and the IsReadyChanged
                            // handler rebuilds it later.
                            value = _minCommissionAssetProvider!.IsReady
                                    ? _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(
                                        SymbolModel.MinCommission,
                                        SymbolModel.MinCommissionAssetName,
                                        _minCommissionAssetProvider.Asset.Info.Digits)
                                    : MobileStrings.Loading;
                            yield return CreateSymbolProperty(MobileStrings.Commissions_MinimumCommission, value);
                            break;
                        case MinCommissionType.QuoteAsset:
                            value = _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(SymbolModel.MinCommission,
                                SymbolModel.QuoteAsset.DisplayName,
                                SymbolModel.QuoteAsset.Info.Digits);
                            yield return CreateSymbolProperty(MobileStrings.Commissions_MinimumCommission, value);
                            break;
                        default:
                            // An unhandled minimum-commission type fails loudly instead of leaving
                            // the row out.
                            throw new ArgumentOutOfRangeException(nameof(minCommissionType), minCommissionType, $"Unexpected value: {minCommissionType}");
                    }
                }
            }

            // Stake mode describes limits in the deposit asset; the else branch describes volume
            // or quantity limits from the symbol.
            if (_configuration.UseStakes)
            {
                // Without a deposit asset name no stake rows can be formatted, so the sequence
                // ends here. Rows already yielded, such as lot size and commission, are kept.
                if (_depositAssetNameEagerValueSource.Value.IsNullOrEmpty())
                {
                    yield break;
                }
                var stakeConstraints = SymbolModel.StakeConstraints;
                yield return CreateSymbolProperty(_configuration.MinimumTradeSizeTitle, _stakeFormatter.Format(stakeConstraints.Min, _depositAssetNameEagerValueSource.Value, true));
                if (_configuration.IsMaximumSizeVisible)
                {
                    yield return CreateSymbolProperty(_configuration.MaximumTradeSizeTitle, _stakeFormatter.Format(stakeConstraints.Max, _depositAssetNameEagerValueSource.Value, true));
                }
            }
            else
            {
                var volumeConstraints = SymbolModel.VolumeConstraints;

                // The Units mode shows volume limits as long-volume strings. Every other mode
                // shows quantity limits, with a postfix that depends on fake spread betting.
                switch (_assetClassSettings.TradingMode)
                {
                    case AssetClassTradingMode.Units:
                        yield return CreateSymbolProperty(_configuration.MinimumTradeVolumeTitle,
                            volumeConstraints.Min.ConvertToLongVolumeString(SymbolModel, true));
                        if (_configuration.IsMaximumSizeVisible)
                        {
                            yield return CreateSymbolProperty(_configuration.MaximumTradeVolumeTitle,
                                volumeConstraints.Max.ConvertToLongVolumeString(SymbolModel, true));
                        }

                        break;
                    default:
                        yield return CreateSymbolProperty(_configuration.MinimumTradeQuantityTitle,
                            volumeConstraints.MinQuantity.QuantityToStringWithPostfix(IsFakeSpreadBetting()));
                        if (_configuration.IsMaximumSizeVisible)
                        {
                            yield return CreateSymbolProperty(_configuration.MaximumTradeQuantityTitle,
                                volumeConstraints.MaxQuantity.QuantityToStringWithPostfix(IsFakeSpreadBetting()));
                        }

                        break;
                }
            }
        }

        private bool IsFakeSpreadBetting()
        {
            return _tradingAccountInfo.IsFakeSpreadBetting;
        }

        /// <summary>
        /// Turns the base commission into display text according to its type. Both USD types use
        /// two decimal digits, and the quote-currency type uses the quote asset's own digit count.
        /// </summary>
        private string GetCommissionValue(CommissionType commissionType, decimal baseCommission)
        {
            // Zero commission shows as "0" for every type, before the type switch, so even an
            // unknown type does not throw here.
            if (baseCommission == 0)
            {
                return Zero;
            }

            switch (commissionType)
            {
                case CommissionType.UsdPerMillionUsdVolume:
                case CommissionType.UsdPerOneLot:
                    return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(baseCommission,
                        "USD",
                        UsdDigits);
                case CommissionType.QuoteCurrencyPerOneLot:
                    return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(baseCommission,
                        SymbolModel.QuoteAsset.DisplayName,
                        SymbolModel.QuoteAsset.Info.Digits);
                case CommissionType.PercentageOfTradingVolume:
                    // Percentages are formatted with two decimals and the current culture. For
                    // example, 0.5 becomes "0.50 %" under an English culture.
                    return $"{baseCommission:N2} %";
                default:
                    throw new ArgumentOutOfRangeException(nameof(commissionType), commissionType, $"Unexpected commission type: {commissionType}");
            }
        }

        /// <summary>
        /// Chooses the row header to match GetCommissionValue. A zero commission gets the plain
        /// Commission header whatever its type.
        /// </summary>
        private string GetCommissionHeader(CommissionType commissionType, decimal baseCommission)
        {
            if (baseCommission == 0)
            {
                return MobileStrings.Commission;
            }

            switch (commissionType)
            {
                case CommissionType.UsdPerMillionUsdVolume:
                    return MobileStrings.SymbolInformation_CommissionPerMillionUsdVolume;
                case CommissionType.UsdPerOneLot:
                    // Fake spread betting accounts see per-stake wording in place of per-lot
                    // wording. The same switch happens for the quote-currency case below.
                    if (!IsFakeSpreadBetting())
                    {
                        return MobileStrings.SymbolInformation_CommissionPerLot;
                    }

                    return MobileStrings.CommissionUsdPerOneStake;
                case CommissionType.PercentageOfTradingVolume:
                    return MobileStrings.SymbolInformation_CommissionPercentageOfVolume;
                case CommissionType.QuoteCurrencyPerOneLot:
                    if (!IsFakeSpreadBetting())
                    {
                        return MobileStrings.SymbolInformation_CommissionPerLot;
                    }

                    return MobileStrings.CommissionQuoteCurrencyPerOneStake;
                default:
                    throw new ArgumentOutOfRangeException(nameof(commissionType), commissionType, null);
            }
        }

        /// <summary>
        /// Wraps a header and value pair as constant value sources, so changing a row means
        /// building a new one.
        /// </summary>
        private ISymbolPropertyViewModel CreateSymbolProperty(string header, string value)
        {
            var headerValueSource = new ConstantValueSource<string>(header);
            var valueValueSource = new ConstantValueSource<string>(value);
            return _symbolPropertyViewModelFactory.Create(headerValueSource, valueValueSource);
        }

        /// <summary>
        /// The commission provider's handler is removed before it is disposed, and base disposal
        /// runs last.
        /// </summary>
        public override void Dispose()
        {
            _assetClassSettings.TradingModeChangedEvent.RemoveListener(this);
            _depositAssetNameEagerValueSource.Invalidated -= OnDepositDepositAssetNameInvalidated;
            if (_minCommissionAssetProvider != null)
            {
                _minCommissionAssetProvider.IsReadyChanged -= OnMinCommissionAssetProviderIsReadyChanged;   
                _minCommissionAssetProvider.Dispose();
            }
            base.Dispose();
        }
    }
}
