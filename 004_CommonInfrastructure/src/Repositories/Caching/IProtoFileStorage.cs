/*
 * Turns proto objects into an archive byte array using a protection-data string, and reads an
 * archive back into a result.
 */
namespace Common.Infrastructure.Repositories.Caching
{
    using System.Collections.Generic;

    public interface IProtoFileStorage<TProtoObject>
    {
        CacheReadResult<TProtoObject> Read(byte[] archive);

        byte[] Write(IEnumerable<TProtoObject> protoObjects, string protectionData);
    }
}
