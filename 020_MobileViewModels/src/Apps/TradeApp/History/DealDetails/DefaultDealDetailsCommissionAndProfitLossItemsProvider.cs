/*
 * Builds the commission and profit/loss rows of a deal's details: realized swaps unless the
 * account is swap-free, broker, partner and follower commissions, gross and net realized P/L, then
 * an empty row. All values are computed first and then captured by each row's text delegate. An
 * opening deal, or a deposit asset that is not yet ready, turns every value into the N/A string
 * instead of a figure.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Assets;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Deals;
using Common.ViewModels.Formatting;
using Common.ViewModels.Positions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Details;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails
{
    public class DefaultDealDetailsCommissionAndProfitLossItemsProvider : BaseDealDetailsCommissionAndProfitLossItemsProvider, IDealDetailsCommissionAndProfitLossItemsProvider
    {
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly ICommissionsViewModelFactory _commissionsViewModelFactory;

        /// <summary>
        /// Passed to every commissions view model created below.
        /// </summary>
        private const int CommissionMultiplier = 1;

        public DefaultDealDetailsCommissionAndProfitLossItemsProvider(
            IDepositAssetProvider depositAssetProvider,
            ITradingAccountInfo tradingAccountInfo,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            IMoneyFormatter moneyFormatter,
            ICommissionsViewModelFactory commissionsViewModelFactory,
            IUsdAssetProvider usdAssetProvider) : base(moneyFormatter, depositAssetProvider, usdAssetProvider)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _commissionsViewModelFactory = commissionsViewModelFactory;
        }

        /// <summary>
        /// As an iterator, nothing here runs until the caller enumerates the result, so the deal,
        /// readiness and account flags are read at that moment. The optional rate goes to every USD
        /// and profit helper, and null is passed through unchanged.
        /// </summary>
        protected override IEnumerable<IInfoItemViewModel> CreateCommissionAndProfitLossItems(IDeal deal,
            decimal? depositToUsdConversionRate = null)
        {
            string realizedSwaps, brokerCommissionString, partnerCommissionString, followerCommissionString, grossRealPL, netRealPL;

            // Either condition sets all six values to N/A, so no helper and no commissions view
            // model is touched.
            if (deal.IsOpening || !DepositAssetProvider.IsReady)
            {
                realizedSwaps = brokerCommissionString = partnerCommissionString =
                    followerCommissionString = grossRealPL = netRealPL = MobileStrings.NA;
            }
            else
            {
                realizedSwaps = GetRealizedSwaps(deal, depositToUsdConversionRate);

                // using var disposes the commissions view model at the end of this else block,
                // before any row is yielded; the rows keep only the strings read from it.
                using var commissionsViewModel = _commissionsViewModelFactory.Create(CommissionMultiplier);

                // Closing deals show their realized Commissions, and any other impact shows
                // UnrealizedCommission.
                commissionsViewModel.UpdateProperties(deal.PositionImpact == PositionImpact.Closing ?
                    deal.Commissions :
                    deal.UnrealizedCommission);

                // Each commission text is the formatted amount with currency followed directly by
                // the base class's USD string for the raw amount.
                brokerCommissionString = FormatMoneyWithCurrency(commissionsViewModel.BrokerCommissionString) +
                    GetUsdAmountString(commissionsViewModel.BrokerCommission, depositToUsdConversionRate);

                partnerCommissionString = FormatMoneyWithCurrency(commissionsViewModel.PartnerCommissionString) +
                    GetUsdAmountString(commissionsViewModel.PartnerCommission, depositToUsdConversionRate);

                followerCommissionString = FormatMoneyWithCurrency(commissionsViewModel.FollowerCommissionString) +
                    GetUsdAmountString(commissionsViewModel.FollowerCommission, depositToUsdConversionRate);

                grossRealPL = GetProfitString(deal, deal.GrossProfit, depositToUsdConversionRate);

                netRealPL = GetProfitString(deal, deal.NetProfit, depositToUsdConversionRate);
            }

            // Swap-free accounts omit the swaps row, so the sequence has six items instead of
            // seven.
            if (!_tradingAccountInfo.IsSwapFree)
                yield return CreateInfoItemViewModel(
                    _brokerSpecificStringsProvider.RealizedSwaps,
                    () => realizedSwaps,
                    InfoItemTextStyleType.Plain);

            yield return CreateInfoItemViewModel(
                MobileStrings.RealizedBrokerCommission,
                () => brokerCommissionString,
                InfoItemTextStyleType.Plain);

            yield return CreateInfoItemViewModel(
                MobileStrings.RealizedPartnerCommissions,
                () => partnerCommissionString,
                InfoItemTextStyleType.Plain);

            yield return CreateInfoItemViewModel(
                MobileStrings.RealizedMirroringCommission,
                () => followerCommissionString,
                InfoItemTextStyleType.Plain);

            yield return CreateInfoItemViewModel(
                MobileStrings.DealDetails_GrossRealPL,
                () => grossRealPL,
                InfoItemTextStyleType.Plain);

            yield return CreateInfoItemViewModel(
                MobileStrings.DealDetails_NetRealPL,
                () => netRealPL,
                InfoItemTextStyleType.Plain);

            // The shared empty row always ends the sequence.
            yield return EmptyRowInfoItemViewModel.Instance;
        }
    }
}
