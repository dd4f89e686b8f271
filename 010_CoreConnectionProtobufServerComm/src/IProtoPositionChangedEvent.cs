namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A server event about a change of one position, such as its margin or trailing stop loss.
    /// </summary>
    public interface IProtoPositionChangedEvent
    {
    }
}
