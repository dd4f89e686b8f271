namespace Core.Connection.Protobuf.Server.Interfaces
{
    /// <summary>
    /// Marks a message the client sends to ask the server for something.
    /// </summary>
    public interface IProtoRequest
    {
    }
}
