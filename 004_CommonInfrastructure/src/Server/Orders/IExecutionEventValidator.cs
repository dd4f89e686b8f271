/*
 * Decides whether a proto execution event can be used for an update.
 */
namespace Common.Infrastructure.Server.Orders
{
    using Core.Connection.Protobuf.Server.Common;

    public interface IExecutionEventValidator
    {
        bool CanUpdateFrom(ProtoExecutionEvent protoExecutionEvent);
    }
}
