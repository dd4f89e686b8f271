/*
 * Returns a Protobuf version as a single string.
 */
namespace Common.Domain.Connection
{
    public interface IProtobufVersionService
    {
        string GetProtobufVersion();
    }
}
