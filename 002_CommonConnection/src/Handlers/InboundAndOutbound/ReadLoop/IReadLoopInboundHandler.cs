using Common.Connection.Connection.Pipelines;

namespace Common.Connection.Handlers.InboundAndOutbound.ReadLoop
{
    /// <summary>
    /// Keeps the network channel reading: asks for the first read once connected and for the
    /// next one after each received chunk has gone through the pipeline.
    /// </summary>
    public interface IReadLoopInboundHandler : IInboundHandler
    {
    }
}
