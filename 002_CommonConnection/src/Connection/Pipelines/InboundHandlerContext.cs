/*
 * Ties one inbound handler to its pipeline. Handle hands the handler a message. Passing the
 * message on targets the handler at the next index, while outbound messages go to the pipeline's
 * outbound send.
 */
using Common.Connection.Connection.Channel;

namespace Common.Connection.Connection.Pipelines
{
    /// <summary>
    /// The place of one inbound handler in its pipeline.
    /// </summary>
    internal sealed class InboundHandlerContext : IInboundHandlerContext
    {
        private readonly IInboundHandler _handler;
        private readonly int _index;
        private readonly Pipeline _pipeline;

        public InboundHandlerContext(Pipeline pipeline, IInboundHandler handler, int index)
        {
            _pipeline = pipeline;
            _handler = handler;
            _index = index;
        }

        public void Handle(IInboundPipelineMessage message)
        {
            _handler.HandleInboundStream(this, message);
        }

        public void SendInboundStream(IInboundPipelineMessage message)
        {
            // Relative to this handler's position: the handler at index 2 passes its message on
            // from index 3.
            _pipeline.SendInboundStreamFrom(_index + 1, message);
        }

        public void SendOutboundStream(IOutboundPipelineMessage message)
        {
            // Not relative to this position; the message is given to the pipeline's outbound send
            // as a whole.
            _pipeline.SendOutboundStream(message);
        }
    }
}
