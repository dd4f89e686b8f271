/*
 * Reads the ScriptVersion that belongs to a given storage collection.
 */
namespace Common.Infrastructure.Persistence
{
    public interface IStorageVersionProvider
    {
        ScriptVersion GetStorageScriptVersion(IStorageCollection storageCollection);
    }
}
