using Common.Connection.Connection.Channel;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// Lets the final handler raise a subscription without knowing its message type.
    /// </summary>
    internal interface IMessageSubscriptionRaiser
    {
        void RaiseIfMatches(IInboundPipelineMessage message);
    }
}
