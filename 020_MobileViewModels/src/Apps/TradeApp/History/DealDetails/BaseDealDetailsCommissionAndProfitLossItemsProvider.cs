/*
 * Builds the commission and profit/loss info rows of a deal details screen: subclasses supply the
 * rows, and this base supplies the shared money formatting. CreateItems derives one deposit-to-USD
 * rate from the deal and hands it to the abstract builder, whose strings can use the profit, swap
 * and USD helpers here. Amounts use the deposit asset's digits with its display name in front, and
 * a USD line is appended only when the deposit asset is not USD and a rate exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Assets;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Deals;
using Common.ViewModels.Formatting;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Details;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails
{
	public abstract class BaseDealDetailsCommissionAndProfitLossItemsProvider
	{
		private readonly IMoneyFormatter _moneyFormatter;
		private readonly IUsdAssetProvider _usdAssetProvider;

		protected BaseDealDetailsCommissionAndProfitLossItemsProvider(IMoneyFormatter moneyFormatter,
			IDepositAssetProvider depositAssetProvider,
			IUsdAssetProvider usdAssetProvider)
		{
			DepositAssetProvider = depositAssetProvider;
			_moneyFormatter = moneyFormatter;
			_usdAssetProvider = usdAssetProvider;
		}

		protected IDepositAssetProvider DepositAssetProvider { get; }

		public IInfoItemViewModel[] CreateItems(IDeal deal)
		{
			var depositToUsdConversionRate = GetDepositToUsdConversionRate(deal);

			return CreateCommissionAndProfitLossItems(deal, depositToUsdConversionRate).ToArray();
		}

		protected abstract IEnumerable<IInfoItemViewModel> CreateCommissionAndProfitLossItems(IDeal deal,
			decimal? depositToUsdConversionRate = null);

		/// <summary>
		/// Returns null when the execution price is missing or zero, or when neither the close
		/// details nor a nonzero margin rate can be used. Close details take priority: BaseToUsd
		/// 1.2, QuoteToDeposit 0.5 and price 1.5 give 1.2 / 0.5 / 1.5 = 1.6. Without close details,
		/// 1.2 over a margin rate of 0.8 gives 1.5.
		/// </summary>
		private static decimal? GetDepositToUsdConversionRate(IDeal deal)
		{
			if (deal.ExecutionPrice.HasValue && deal.ExecutionPrice.Value.Value != 0m)
			{
				if (deal.ClosePositionDetails != null && deal.ClosePositionDetails.QuoteToDepositConversionRate != 0m)
				{
					return deal.BaseToUsdConversionRate / deal.ClosePositionDetails.QuoteToDepositConversionRate /
						   deal.ExecutionPrice.Value.Value;
				}
				else if (deal.MarginRate != null && deal.MarginRate.Value != 0m)
				{
					return deal.BaseToUsdConversionRate / deal.MarginRate.Value;
				}
			}

			return null;
		}

		protected static TextInfoItemViewModel CreateInfoItemViewModel(string header,
			Func<object> valueGetter,
			InfoItemTextStyleType textStyleType = InfoItemTextStyleType.Plain)
		{
			return new TextInfoItemViewModel(header, valueGetter, textStyleType);
		}

		protected string GetProfitString(IDeal deal, decimal profit, decimal? depositToUsdConversionRate)
		{
			// Opening deals, and a deposit asset that is not ready yet, show the localized
			// not-available text instead of a number.
			if (deal.IsOpening || !DepositAssetProvider.IsReady)
			{
				return MobileStrings.NA;
			}

			return $"{FormatWithPrecision(profit)}{GetUsdAmountString(profit, depositToUsdConversionRate)}";
		}

		protected string GetRealizedSwaps(IDeal deal, decimal? depositToUsdConversionRate)
		{
			// A zero swap shows a dash, with no currency or USD line.
			if (deal.Swap == 0m) return "-";

			return $"{FormatWithPrecision(deal.Swap)}{GetUsdAmountString(deal.Swap, depositToUsdConversionRate)}";
		}

		protected string GetUsdAmountString(decimal value, decimal? depositToUsdConversionRate)
		{
			if (DepositAssetProvider.DepositAsset.AssetId == _usdAssetProvider.UsdAsset.AssetId)
			{
				return string.Empty;
			}

			if (depositToUsdConversionRate == null)
				return string.Empty;

			// The USD figure goes on a new line in parentheses: 100 at rate 1.6 becomes 160,
			// formatted with the USD asset's digits.
			return
				$"{System.Environment.NewLine}($ {_moneyFormatter.FormatWithPrecision(value * depositToUsdConversionRate.Value, _usdAssetProvider.UsdAsset.Info.Digits)})";
		}

		protected string FormatMoneyWithCurrency(string money)
		{
			return $"{DepositAssetProvider.DepositAsset.DisplayName} {money}";
		}

		protected string FormatWithPrecision(decimal profit)
		{
			var valueString = _moneyFormatter.FormatWithPrecision(profit,
				DepositAssetProvider.DepositAsset.Info.Digits);
			return FormatMoneyWithCurrency(valueString);
		}
	}
}
