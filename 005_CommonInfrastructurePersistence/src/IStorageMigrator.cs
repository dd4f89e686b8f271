/*
 * Migrates a storage collection with a MigrationResult outcome, exposes the highest ScriptVersion,
 * and fills versions.
 */
namespace Common.Infrastructure.Persistence {
    public interface IStorageMigrator {
        ScriptVersion MaxScriptVersion { get; }
        MigrationResult MigrateStorage(IStorageCollection storageCollection);
        void FillScriptVersion(IStorageCollection storageCollection);
    }
}
