/*
 * Whether a trade command runs with notification or silently.
 */
namespace Common.Domain.Trading
{
    public enum TradeCommandExecutionMode
    {
        WithNotification,
        Silent
    }
}
