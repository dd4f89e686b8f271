using System.Collections.Generic;
using Common.Connection.Connection.Channel;

namespace Common.Connection.Connection.Pipelines
{
    /// <summary>
    /// Replaces each inbound message of type T by the messages Transform yields, passed on in that
    /// order; other messages pass through unchanged.
    /// </summary>
    public abstract class InboundTransformer<T> : IInboundHandler where T : IInboundPipelineMessage
    {
        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            if (message is T typedMessage)
            {
                foreach (var transformed in Transform(typedMessage))
                {
                    context.SendInboundStream(transformed);
                }
                return;
            }
            context.SendInboundStream(message);
        }

        protected abstract IEnumerable<IInboundPipelineMessage> Transform(T message);
    }
}
