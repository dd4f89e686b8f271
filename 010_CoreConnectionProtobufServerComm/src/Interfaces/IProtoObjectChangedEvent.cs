using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Connection;

namespace Core.Connection.Protobuf.Server.Interfaces
{
    /// <summary>
    /// A change to one object: its id, the object itself and whether it was created, updated or
    /// deleted.
    /// </summary>
    public interface IProtoObjectChangedEvent<out T> : IProtoObjectChangedEventBase<T>, IId
    {
        ProtoCrudOperation Operation { get; }
    }
}
