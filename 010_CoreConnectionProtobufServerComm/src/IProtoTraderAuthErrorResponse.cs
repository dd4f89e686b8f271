/*
 * Exposes a read-only result code for a trader authentication error response.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    public interface IProtoTraderAuthErrorResponse
    {
        ProtoResultCode ErrorCode { get; }
    }
}
