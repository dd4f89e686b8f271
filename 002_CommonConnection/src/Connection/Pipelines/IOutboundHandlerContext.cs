namespace Common.Connection.Connection.Pipelines
{
    /// <summary>
    /// Given to an outbound handler: SendOutboundStream passes a message to the next outbound
    /// handler (the network channel after the last one), SendInboundStream starts it at the head of
    /// the inbound chain.
    /// </summary>
    public interface IOutboundHandlerContext : IPipelineHandlerContext
    {
    }
}
