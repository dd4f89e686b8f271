using Core.Connection.Protobuf.Server.Common;

namespace Core.Connection.Protobuf.Server.Interfaces
{
    /// <summary>
    /// The answer to a create, update or delete request: the operation done and the id of the
    /// object it touched.
    /// </summary>
    public interface IProtoCrudResponse
    {
        ProtoCrudOperation Operation { get; }

        long Id { get; }
    }
}
