namespace Core.Connection.Protobuf.Server.Interfaces
{
    /// <summary>
    /// A request for one object by its id.
    /// </summary>
    public interface IItemByIdRequest<TId>
    {
        TId Id { get; set; }
    }
}
