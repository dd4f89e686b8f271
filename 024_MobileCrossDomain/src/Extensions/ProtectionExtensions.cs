/*
 * Converts stop loss and take profit distances in pips into absolute prices around a target price,
 * and checks a stop loss price against the current bid and ask.
 */
using dorlaTor.API;
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.Extensions
{
	public static class ProtectionExtensions
	{
		public static double? ToAbsoluteStopLoss(this double? stopLossPips, TradeType tradeType, double targetPrice, double pipSize)
		{
			// A zero distance becomes null, so it means no protection rather than a level at the
			// target price.
			stopLossPips = stopLossPips.ReplaceZeroToNull();

			if (!stopLossPips.HasValue)
				return null;

			var points = stopLossPips.Value * pipSize;

			// Example: 20 pips at a pip size of 0.0001 is 0.002, so a Buy at 1.1000 gets a stop of
			// 1.0980 and a Sell gets 1.1020.
			return tradeType == TradeType.Buy ? targetPrice - points : targetPrice + points;
		}

		public static double? ToAbsoluteTakeProfit(this double? takeProfitPips, TradeType tradeType, double targetPrice, double pipSize)
		{
			takeProfitPips = takeProfitPips.ReplaceZeroToNull();

			if (!takeProfitPips.HasValue)
				return null;

			var points = takeProfitPips.Value * pipSize;
			return tradeType == TradeType.Buy ? targetPrice + points : targetPrice - points;
		}

		public static bool IsStopLossCorrect(this double? stopLoss, TradeType tradeType, double ask, double bid)
		{
			if (!stopLoss.HasValue)
				return true;

			// A missing stop loss counts as correct. A Buy stop must be at or below bid, and a
			// Sell stop at or above ask.
			return tradeType == TradeType.Buy ? stopLoss <= bid : ask <= stopLoss;
		}
	}
}
