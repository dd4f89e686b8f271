/*
 * Builds the stop-loss and take-profit rows of the symbol overview, and only for limited-risk
 * accounts. The symbol's DistanceType picks the format. Point-based symbols show pips converted
 * with the symbol's digits info, under broker-specific headers. Other symbols show percentages
 * under localized headers. Each row is made through the shared property view-model factory, with a
 * constant header source.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Common.ViewModels;
using Common.ViewModels.SymbolInfo;
using Common.ViewModels.SymbolInfo.Providers;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers
{
    [Export(InstanceKind.PerDependency, typeof(IStopLossTakeProfitPropertiesProvider))]
    public class MobileStopLossTakeProfitPropertiesProvider : SymbolPropertiesProviderBase, IStopLossTakeProfitPropertiesProvider
    {
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        /// <summary>
        /// Lazy, so the converter and the GSL factory are resolved on first use of Value. That
        /// happens only inside the limited-risk branches of CreateProperties.
        /// </summary>
        private readonly Lazy<IGslDistanceValueSourcesFactory> _gslDistanceValueSourcesFactory;
        private readonly Lazy<IPointsToPipsConverter> _symbolOverviewPointsToPipsConverter;
        private readonly ISymbolPropertyViewModelFactory _symbolPropertyViewModelFactory;

        public MobileStopLossTakeProfitPropertiesProvider(
            ISymbol symbolModel,
            ITradingAccountInfo tradingAccountInfo,
            ISymbolPropertyViewModelFactory symbolPropertyViewModelFactory,
            Lazy<IPointsToPipsConverter> symbolOverviewPointsToPipsConverter,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            Lazy<IGslDistanceValueSourcesFactory> gslDistanceValueSourcesFactory)
            : base(symbolModel)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _symbolPropertyViewModelFactory = symbolPropertyViewModelFactory;
            _symbolOverviewPointsToPipsConverter = symbolOverviewPointsToPipsConverter;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _gslDistanceValueSourcesFactory = gslDistanceValueSourcesFactory;

            // Called last, after every field is assigned, because CreateProperties reads these
            // fields.
            UpdateProperties();
        }

        /// <summary>
        /// Iterator. Nothing runs until the sequence is enumerated, and a non-limited-risk account
        /// gives an empty sequence. A point-based symbol with GuaranteedCharge 0 yields three rows:
        /// min stop loss, min take profit and min guaranteed stop-loss distance. A positive charge
        /// adds a fourth row.
        /// </summary>
        protected override IEnumerable<ISymbolPropertyViewModel> CreateProperties()
        {
            if (!_tradingAccountInfo.IsLimitedRisk)
            {
                yield break;
            }


            if (SymbolModel.DistanceType == SymbolDistanceType.DistanceInPoints)
            {
                // The distances are stored in points and converted to pips with the symbol's
                // DigitsInfo before being turned into text.
                var minStopLossDistanceInPips = _symbolOverviewPointsToPipsConverter.Value.PointsToPips(SymbolModel.DigitsInfo, SymbolModel.MinStopLossDistance);
                yield return CreateSymbolProperty(_brokerSpecificStringsProvider.MinStopLossDistancePips, minStopLossDistanceInPips.ToString());

                var minTakeProfitDistanceInPips = _symbolOverviewPointsToPipsConverter.Value.PointsToPips(SymbolModel.DigitsInfo, SymbolModel.MinTakeProfitDistance);
                yield return CreateSymbolProperty(_brokerSpecificStringsProvider.MinTakeProfitDistancePips, minTakeProfitDistanceInPips.ToString());

                // The guaranteed stop-loss distance comes ready-formatted from the GSL factory
                // rather than through the points-to-pips converter.
                var guaranteedStopLossDistance = _gslDistanceValueSourcesFactory.Value.CreateFormattedGslDistanceInPips(SymbolModel);
                yield return CreateSymbolProperty(_brokerSpecificStringsProvider.MinGuaranteedStopLossDistancePips, guaranteedStopLossDistance);

                // Zero or a negative charge leaves out the guaranteed-charge row entirely.
                if (SymbolModel.GuaranteedCharge > 0)
                {
                    var guaranteedChargeInPips = _symbolOverviewPointsToPipsConverter.Value.PointsToPips(SymbolModel.DigitsInfo, SymbolModel.GuaranteedCharge);
                    yield return CreateSymbolProperty(MobileStrings.SymbolInfo_GuaranteedCharge, guaranteedChargeInPips.ToString());
                }
            }
            else
            {
                // Non-point symbols hold these values as percentages, and PercentFormatHelper
                // formats them. The localized headers are used here instead of the broker-specific
                // pip headers.
                yield return CreateSymbolProperty(MobileStrings.SymbolInfo_MinStopLossDistance, PercentFormatHelper.PercentToString(SymbolModel.MinStopLossDistance));

                yield return CreateSymbolProperty(MobileStrings.SymbolInfo_MinTakeProfitDistance, PercentFormatHelper.PercentToString(SymbolModel.MinTakeProfitDistance));

                var guaranteedStopLossDistance = _gslDistanceValueSourcesFactory.Value.CreateFormattedGslDistanceInPercents(SymbolModel);
                yield return CreateSymbolProperty(MobileStrings.SymbolInfo_MinGuaranteedStopLossDistance, guaranteedStopLossDistance);

                if (SymbolModel.GuaranteedCharge > 0)
                {
                    yield return CreateSymbolProperty(MobileStrings.SymbolInfo_GuaranteedCharge, PercentFormatHelper.PercentToString(SymbolModel.GuaranteedCharge));
                }
            }
        }

        /// <summary>
        /// Wraps a fixed string in a ConstantValueSource so it can go through the value-source
        /// overload.
        /// </summary>
        private ISymbolPropertyViewModel CreateSymbolProperty(string header, string value)
        {
            var valueValueSource = new ConstantValueSource<string>(value);
            return CreateSymbolProperty(header, valueValueSource);
        }

        /// <summary>
        /// The header is always constant. The value can be any per-dependency value source, and it
        /// is passed to the factory unchanged.
        /// </summary>
        private ISymbolPropertyViewModel CreateSymbolProperty(string header, IValueSourcePerDependency<string> valueValueSource)
        {
            var headerValueSource = new ConstantValueSource<string>(header);
            return _symbolPropertyViewModelFactory.Create(headerValueSource, valueValueSource);
        }
    }
}
