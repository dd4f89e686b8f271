/*
 * Declares a cancel request that carries only the target order's id.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    public interface IProtoCancelOrderRequest
    {
        long OrderId { get; set; }
    }
}
