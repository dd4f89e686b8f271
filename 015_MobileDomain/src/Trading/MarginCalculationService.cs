/*
 * Derives account figures from positions and margins. Cash equity is the balance plus each
 * position's net profit, with used margin added back for investment positions. Active bonus is the
 * bonus clamped to cash equity, and equity is their sum; TryCalculateEquity chains these three
 * steps and returns null when any profit is missing. Free margin and margin level are computed
 * from equity and margin. Total margin is summed per symbol and side, a strategy combines the two
 * sides of a symbol that has both, and the total is rounded to the deposit asset's digits.
 */
namespace Mobile.Domain.Trading
{
	using System.Collections.Generic;
	using System.Linq;

	using Common.Domain;
	using Common.Domain.Trade.Calculations;
	using Common.Domain.ValueSources;

	using Core.Container.Attributes;
	using Core.Framework.Extension.Exceptions;

	[Export(InstanceKind.Single, typeof(IMarginCalculationService))]
	public sealed class MarginCalculationService : IMarginCalculationService
	{
		private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;

		public MarginCalculationService(IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource)
		{
			_depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
		}

		public decimal? CalculateCashEquity(decimal balance, IEnumerable<IPositionForCalculation> positions, bool includeClosingCommission)
		{
			decimal cashEquity = 0;
			foreach (IPositionForCalculation position in positions)
			{
				// The flag picks which profit figure is summed, and a single null profit makes the
				// whole result null instead of a partial sum.
				decimal? profitNet = includeClosingCommission ? position.Profits.NetProfit : position.Profits.NetProfitWithoutClosingCommissions;

				if (profitNet == null)
				{
					return null;
				}

				cashEquity += profitNet.Value;

				if (position.IsInvestment)
				{
					cashEquity += position.UsedMargin;
				}
			}

			return balance + cashEquity;
		}

		/// <summary>
		/// The display name is not used, and this overload always includes closing commissions.
		/// </summary>
		public decimal? CalculateCashEquity(decimal balance, IEnumerable<IPositionForCalculation> positions, string depositAssetDisplayName)
		{
			return CalculateCashEquity(balance, positions, true);
		}

		public decimal CalculateActiveBonus(decimal cashEquity, decimal totalBonus)
		{
			// Clamps to the range 0 to totalBonus: with a bonus of 50, cash equity of 30 gives 30,
			// of -10 gives 0, and of 80 gives 50.
			return System.Math.Max(0, System.Math.Min(cashEquity, totalBonus));
		}

		public decimal CalculateFreeMargin(decimal equity, decimal margin)
		{
			return equity - margin;
		}

		public decimal CalculateEquity(decimal cashEquity, decimal activeBonus)
		{
			return cashEquity + activeBonus;
		}

		public decimal CalculateMargin(IEnumerable<IMarginInfo> margins, IMarginPerSymbolCalculationStrategy strategy)
		{
			return CalculateMarginInternal(margins, strategy);
		}

		public decimal? CalculateMarginLevel(decimal equityWithoutClosingCommissions, decimal margin)
		{
			// Zero margin gives null instead of a division by zero.
			if (margin == 0)
			{
				return null;
			}

			// Gives a percentage: equity 1500 over margin 500 gives 300.
			return equityWithoutClosingCommissions / margin * 100;
		}

		/// <summary>
		/// A null cash equity is passed straight through. Otherwise, a balance of 100, profits
		/// summing to -20 and a bonus of 50 give cash equity 80, active bonus 50 and equity 130.
		/// </summary>
		public decimal? TryCalculateEquity(IEnumerable<IPositionBase> positions, decimal balance, decimal totalBonus, string depositAssetDisplayName, bool includeClosingCommission)
		{
			decimal? cashEquity = CalculateCashEquity(balance, positions, includeClosingCommission);

			if (cashEquity == null)
			{
				return null;
			}

			decimal activeBonus = CalculateActiveBonus(cashEquity.Value, totalBonus);
			return CalculateEquity(cashEquity.Value, activeBonus);
		}

		private decimal CalculateMarginInternal(IEnumerable<IMarginInfo> margins, IMarginPerSymbolCalculationStrategy marginPerSymbolCalculationStrategy)
		{
			decimal totalMargin = 0;

			var longMarginsPerSymbol = new Dictionary<string, decimal>();
			var shortMarginsPerSymbol = new Dictionary<string, decimal>();

			foreach (IMarginInfo marginInfo in margins)
			{
				// Buy margins go into one per-symbol dictionary and all other sides into the
				// other, and repeated entries for a symbol are summed.
				Dictionary<string, decimal> dictionary = marginInfo.TradeSide == TradeSide.Buy ? shortMarginsPerSymbol : longMarginsPerSymbol;
				string symbolName = marginInfo.SymbolName;

				decimal usedMargin = marginInfo.UsedMargin;

				if (dictionary.ContainsKey(symbolName))
				{
					dictionary[symbolName] += usedMargin;
				}
				else
				{
					dictionary[symbolName] = usedMargin;
				}
			}

			foreach (KeyValuePair<string, decimal> longMargin in longMarginsPerSymbol)
			{
				string longSymbolName = longMargin.Key;

				decimal shortSideMargin;

				// A symbol with margin on both sides gets one strategy-computed value. Its Buy
				// entry is removed so that the final sum does not count it a second time.
				if (shortMarginsPerSymbol.TryGetValue(longSymbolName, out shortSideMargin))
				{
					totalMargin += marginPerSymbolCalculationStrategy.Calculate(longMargin.Value, shortSideMargin);
					shortMarginsPerSymbol.Remove(longSymbolName);
				}
				else
				{
					totalMargin += longMargin.Value;
				}
			}

			// Only symbols with Buy margin alone remain here, and their sums are added unchanged.
			totalMargin += shortMarginsPerSymbol.Values.Sum();

			// Decimal Math.Round uses round-half-to-even by default, so with 2 digits a total of
			// 12.345 becomes 12.34; the digit count is read on each call.
			return System.Math.Round(totalMargin, _depositAssetDigitsEagerValueSource.Value);
		}
	}
}
