using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Core.Container.Attributes;

namespace Common.Connection.Handlers.InboundAndOutbound.ReadLoop
{
    /// <summary>
    /// The channel reads one chunk per StartReadMessage. Once connected the first read is asked
    /// for; a received chunk that has come this far is handed back (its buffer is released) and
    /// the next read is asked for; after a read error that did not end the connection, reading goes
    /// on. Other messages pass through.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IReadLoopInboundHandler))]
    public class ReadLoopInboundHandler : IReadLoopInboundHandler
    {
        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            switch (message)
            {
                case ReceivedBytesMessage receivedBytesMessage:
                    context.SendOutboundStream(new ReceivedBytesHandledMessage(receivedBytesMessage));
                    context.SendOutboundStream(new StartReadMessage());
                    return;
                case ConnectedMessage _:
                    context.SendInboundStream(message);
                    context.SendOutboundStream(new StartReadMessage());
                    return;
                case NonFatalReadExceptionMessage _:
                    context.SendInboundStream(message);
                    context.SendOutboundStream(new StartReadMessage());
                    return;
                default:
                    context.SendInboundStream(message);
                    return;
            }
        }
    }
}
