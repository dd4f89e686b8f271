namespace Core.Connection.Protobuf.Server.Interfaces
{
    /// <summary>
    /// A response that carries one item, the answer to a request by id.
    /// </summary>
    public interface IResponseContainer<out T>
    {
        T Response { get; }
    }
}
