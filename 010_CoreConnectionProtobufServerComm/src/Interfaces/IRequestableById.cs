namespace Core.Connection.Protobuf.Server.Interfaces
{
    /// <summary>
    /// A request for one item by its id; the id is set on a new request before it is sent.
    /// </summary>
    public interface IRequestableById<TRequest>
    {
        long Id { get; set; }
    }
}
