namespace Core.Connection.Protobuf.Server.Interfaces
{
    /// <summary>
    /// An event shown as a notification, keyed by the text form of the object id.
    /// </summary>
    public interface IProtoEventNotification
    {
        string Id { get; }
    }
}
