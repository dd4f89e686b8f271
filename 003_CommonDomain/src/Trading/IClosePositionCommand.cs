/*
 * Declares a command that closes all or part of a position. It exposes the submitted size as both
 * text and Size, along with the close price, executed volume, order id, method name, channel and
 * an order-accepted event.
 */
using Common.Domain.Exceptions;
using Common.Domain.Sizes;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading
{
    public interface IClosePositionCommand : IAffectingPositionVolumeCommand
    {
        string SubmittedSizeString { get; }

        bool IsPartial { get; }

        Quote ClosePrice { get; }

        event OrderAcceptedEventHandler<IClosePositionCommand> OrderAccepted;

        decimal ExecutedVolume { get; }
        long OrderId { get; }
        string MethodName { get; }
        string Channel { get; }
        Size SubmittedSize { get; }
    }
}
