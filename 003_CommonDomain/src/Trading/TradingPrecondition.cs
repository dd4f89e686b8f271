/*
 * Pairs a can-trade flag with a TradingError, both set only by the constructor.
 */
namespace Common.Domain.Trading
{
	public class TradingPrecondition
	{
		public bool CanTrade { get; private set; }

		public TradingError TradingError { get; private set; }

		public TradingPrecondition(bool canTrade, TradingError tradingError)
		{
			this.TradingError = tradingError;
			CanTrade = canTrade;
		}
	}
}
