/*
 * Holds a trading error's type, message and optional error code, set once by the constructor and
 * read-only outside the class.
 */
using Common.Domain.Trading;

namespace Common.Domain.Trading
{
	public class TradingError
	{
		public TradeCommandOrderErrorType Type { get; private set; }

		public string Message { get; private set; }

		public ErrorCode? RequestResult { get; private set; }

		public TradingError(TradeCommandOrderErrorType type, string message, ErrorCode? requestResult)
		{
			RequestResult = requestResult;
			Message = message;
			Type = type;
		}
	}
}
