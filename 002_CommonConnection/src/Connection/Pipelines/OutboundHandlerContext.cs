/*
 * Ties one outbound handler to its pipeline. Handle hands the handler a message. Passing the
 * message on targets the handler at the next index, while inbound messages go to the pipeline's
 * inbound send.
 */
using Common.Connection.Connection.Channel;

namespace Common.Connection.Connection.Pipelines
{
    /// <summary>
    /// The place of one outbound handler in its pipeline.
    /// </summary>
    internal sealed class OutboundHandlerContext : IOutboundHandlerContext
    {
        private readonly IOutboundHandler _handler;
        private readonly int _index;
        private readonly Pipeline _pipeline;

        public OutboundHandlerContext(Pipeline pipeline, IOutboundHandler handler, int index)
        {
            _pipeline = pipeline;
            _handler = handler;
            _index = index;
        }

        public void Handle(IOutboundPipelineMessage message)
        {
            _handler.HandleOutboundStream(this, message);
        }

        public void SendInboundStream(IInboundPipelineMessage message)
        {
            // Not relative to this position; the message is given to the pipeline's inbound send
            // as a whole.
            _pipeline.SendInboundStream(message);
        }

        public void SendOutboundStream(IOutboundPipelineMessage message)
        {
            // Relative to this handler's position: the handler at index 0 passes its message on
            // from index 1.
            _pipeline.SendOutboundStreamFrom(_index + 1, message);
        }
    }
}
