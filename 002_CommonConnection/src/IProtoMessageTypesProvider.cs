/*
 * Supplies the protobuf type mapping.
 */
namespace Common.Connection
{
    public interface IProtoMessageTypesProvider
    {
        ProtobufTypesMapping GetMapping();
    }
}
