/*
 * Generic contract for reading a stamp from an object, with contravariant input and covariant
 * output.
 */
namespace Core.Connection.Protobuf.Server.Auxiliary
{
    public interface IStampAccessor<in TStampable, out TStamp>
    {
        TStamp GetStamp(TStampable stamped);
    }
}
