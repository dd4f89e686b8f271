namespace Core.Connection.Protobuf.Server.Interfaces
{
    /// <summary>
    /// The answer to a request for one object by id.
    /// </summary>
    public interface IItemByIdResponse<out T>
    {
        T Item { get; }
    }
}
