/*
 * Extends the close position request with a tolerance check flag and a CloseWithPID value.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    public interface IProtoTraderClosePositionRequest : IProtoClosePositionRequest
    {
        bool CheckTolerance { get; set; }
        long CloseWithPID { get; set; }
    }
}
