/*
 * Declares a settable pair of long values: a timestamp and a tick.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    public interface ITickDataInServerFormat
    {
        long Timestamp { get; set; }
        long Tick { get; set; }
    }
}
