/*
 * Carries what a trade command reports through its Error event: an error type, plus an error code
 * and a message that stay null unless they are passed.
 */
namespace Common.Domain.Trading
{
    public class OrderErrorEventArgs
    {
        public TradeCommandOrderErrorType OrderErrorType { get; }

        public ErrorCode? ErrorCode { get; }

        public string ErrorMessage { get; }

        public OrderErrorEventArgs(TradeCommandOrderErrorType orderErrorType, ErrorCode? errorCode = null, string errorMessage = null)
        {
            ErrorMessage = errorMessage;
            OrderErrorType = orderErrorType;
            ErrorCode = errorCode;
        }
    }
}
