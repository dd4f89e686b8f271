/*
 * Classifies a trade command failure: trade error, disconnection, failed connection or unknown.
 */
namespace Common.Domain.Trading
{
    public enum TradeCommandOrderErrorType
    {
        TradeError,
        Disconnected,
        CouldNotConnect,
        UnknownError
    }
}
