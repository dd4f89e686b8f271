/*
 * Is given a trade command issued for a position protection together with its new protection
 * price, which may be null.
 */
using Common.Domain.Trading.Commands;
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
	public interface IProtectionAdditionDetector
	{
		void ObserveTradeCommand(
			ITradeCommand tradeCommand,
			IPositionProtection protection,
			double? newProtectionPrice);
	}
}
