/*
 * Implements the stamp accessor by returning the object's CreationStamp, for any type that
 * implements IStampable of that stamp type.
 */
using Core.Framework.Extension.Connection;

namespace Core.Connection.Protobuf.Server.Auxiliary
{
    public class StampAccessor<TStampable, TStamp> : IStampAccessor<TStampable, TStamp>
        where TStampable : IStampable<TStamp>
    {
        public TStamp GetStamp(TStampable obj) => obj.CreationStamp;
    }
}
