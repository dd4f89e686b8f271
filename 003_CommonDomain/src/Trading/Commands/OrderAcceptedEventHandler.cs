/*
 * Event signature for order acceptance: the command and its update-time string.
 */
namespace Common.Domain.Trading.Commands
{
    public delegate void OrderAcceptedEventHandler<in TCommand>(TCommand marketCommand, string updateTime);
}
