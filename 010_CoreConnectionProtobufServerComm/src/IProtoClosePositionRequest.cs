/*
 * Declares the settable fields of a position close request: position id, volume or stake, channel,
 * desired VWAP and method.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    public interface IProtoClosePositionRequest
    {
        long PositionId { get; set; }
        long Volume { get; set; }
        string Channel { get; set; }
        long Stake { get; set; }
        double DesiredVWAP { get; set; }
        string Method { get; set; }
    }
}
