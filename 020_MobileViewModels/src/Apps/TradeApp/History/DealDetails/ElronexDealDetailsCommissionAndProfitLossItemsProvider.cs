/*
 * Builds the deal-details profit/loss rows without any commission rows: realized swaps unless the
 * account is swap-free, gross and net realized P/L, and a closing empty row. As in the default
 * provider, an opening deal or a deposit asset that is not ready shows N/A for all three values.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Assets;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Deals;
using Common.ViewModels.Formatting;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Details;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails
{
    public class ElronexDealDetailsCommissionAndProfitLossItemsProvider : BaseDealDetailsCommissionAndProfitLossItemsProvider, IDealDetailsCommissionAndProfitLossItemsProvider
    {
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;

        public ElronexDealDetailsCommissionAndProfitLossItemsProvider(
            IDepositAssetProvider depositAssetProvider,
            ITradingAccountInfo tradingAccountInfo,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            IMoneyFormatter moneyFormatter,
            IUsdAssetProvider usdAssetProvider) : base(moneyFormatter, depositAssetProvider, usdAssetProvider)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
        }

        /// <summary>
        /// The iterator body runs on enumeration, so readiness, account flags and deal values are
        /// read when the rows are listed, not when this method is called.
        /// </summary>
        protected override IEnumerable<IInfoItemViewModel> CreateCommissionAndProfitLossItems(IDeal deal,
            decimal? depositToUsdConversionRate = null)
        {
            string realizedSwaps, grossRealPL, netRealPL;

            // Either condition sets all three strings to N/A and skips every formatting helper.
            if (deal.IsOpening || !DepositAssetProvider.IsReady)
            {
                realizedSwaps = grossRealPL = netRealPL = MobileStrings.NA;
            }
            else
            {
                realizedSwaps = GetRealizedSwaps(deal, depositToUsdConversionRate);

                grossRealPL = GetProfitString(deal, deal.GrossProfit, depositToUsdConversionRate);

                netRealPL = GetProfitString(deal, deal.NetProfit, depositToUsdConversionRate);
            }

            // Swap-free accounts get three rows instead of four.
            if (!_tradingAccountInfo.IsSwapFree)
                yield return CreateInfoItemViewModel(
                    _brokerSpecificStringsProvider.RealizedSwaps,
                    () => realizedSwaps,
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
