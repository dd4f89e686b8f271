namespace Common.Connection.Connection.Pipelines
{
    /// <summary>
    /// Given to an inbound handler: SendInboundStream passes a message to the next inbound
    /// handler, SendOutboundStream starts it at the head of the outbound chain.
    /// </summary>
    public interface IInboundHandlerContext : IPipelineHandlerContext
    {
    }
}
