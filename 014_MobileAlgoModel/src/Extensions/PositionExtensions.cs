/*
 * Builds the PositionData message from a domain position, converting decimal prices and amounts to
 * double while lot size and pip size stay decimal. Money values are rounded to two places, and
 * missing profits become NaN.
 */
using dorlaTor.API;
using Common.Domain.Trading.Positions;
using Mobile.CrossDomain.Messages.ToSmallDomain.Positions;

namespace Mobile.AlgoModel.Extensions
{
	public static class PositionExtensions
	{
		public static PositionData ToPositionData(this IPosition position)
		{
			// The checked cast throws OverflowException when the position id is outside the int
			// range, rather than wrapping.
			int id = checked((int) position.Id);
			
			string symbol = position.Symbol.Name;
			TradeType tradeType = position.TradeSide == Common.Domain.TradeSide.Buy ? TradeType.Buy : TradeType.Sell;

			double volumeInUnits = (double) position.Volume;
			decimal lotSize = position.Symbol.LotSize;
			decimal pipSize = position.Symbol.DigitsInfo.PipSize;

			double? takeProfitPrice = (double?) position.TakeProfit;
			double? stopLossPrice = (double?) position.StopLoss;

			double entryPrice = (double) position.EntryPrice;
			// A position without a pip value reports zero pips.
			double pips = (double) (position.Pips ?? 0);

			bool isStopLossTrailing = position.IsStopLossTrailing;
			StopTriggerMethod? stopLossTriggerMethod = position.StopLossTriggerMethod.ToDorlaTorStopTriggerMethod();

			// DorlaTor API: Shows double.NaN even if the values are nulls typed as doubles.
			double grossProfit = position.Profits.GrossProfit.ToRoundedValueOrNaN();
			double netProfit = position.Profits.NetProfit.ToRoundedValueOrNaN();
			// Swap and commission are rounded to two places directly, without the NaN handling
			// used for the profits.
			double swap = System.Math.Round((double) position.Swap, 2);
			double commission = System.Math.Round((double) position.Commissions.TotalCommission, 2);

			var openTime = position.OpenTime;
			string label = position.Label;
			string comment = position.Comment;

			return new PositionData(
				id,
				symbol,
				tradeType,
				volumeInUnits,
				lotSize,
				pipSize,
				takeProfitPrice,
				stopLossPrice,
				entryPrice,
				pips,
				isStopLossTrailing,
				stopLossTriggerMethod,
				grossProfit,
				netProfit,
				swap,
				commission,
				openTime,
				label,
				comment);
		}

		public static double ToRoundedValueOrNaN(this decimal? value)
		{
			if (value == null)
			{
				return double.NaN;
			}

			// Rounds to two decimal places, so 12.3456 becomes 12.35.
			return System.Math.Round((double) value.Value, 2);
		}
	}
}
