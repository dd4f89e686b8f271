/*
 * An inbound handler that hands out typed subscriptions for received messages of type T.
 */
using Common.Connection.Connection.Pipelines;

namespace Common.Connection.Handlers.Inbound
{
    public interface IFinalInboundHandler: IInboundHandler
    {
        IMessageSubscription<T> On<T>();
    }
}
