using Core.Connection.Protobuf.Server.Common;

namespace Core.Connection.Protobuf.Server.Interfaces
{
    /// <summary>
    /// A request to create, update or delete one object.
    /// </summary>
    public interface IProtoCrudRequest<T>
    {
        ProtoCrudOperation Operation { get; set; }

        T Item { get; set; }
    }
}
