namespace Core.Connection.Protobuf.Server.Interfaces
{
    /// <summary>
    /// An event that carries the changed object; Item is null when the event reports a removal
    /// that sends only the id.
    /// </summary>
    public interface IProtoObjectChangedEventBase<out T>
    {
        T Item { get; }
    }
}
