/*
 * Brings a storage collection up to the newest version known from the migration scripts. A
 * collection with no version entry gets the newest version written in and counts as current. One
 * already at the newest version is left as it is. One newer than every script is reported as
 * failed. An older one runs each later script in ascending version order, recording that script's
 * version after it runs, then records the newest version. The version is kept under the identity
 * mapped for VersionMemento.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Persistence;
using Common.Infrastructure.Persistence.Mementoes;
using Core.Container.Attributes;

namespace Common.Infrastructure.Persistence {
  [Export(InstanceKind.Single, typeof(IStorageMigrator))]
  public class StorageMigrator : IStorageMigrator {
    private readonly IMigrationScriptsProvider _scriptsProvider;
    private readonly IStorageVersionProvider _storageVersionProvider;
    private readonly IMementoesIdentityMap _mementoesIdentityMap;
    private readonly string _versionIdentity;

    public StorageMigrator(
      IMigrationScriptsProvider scriptsProvider,
      IStorageVersionProvider storageVersionProvider,
      IMementoesIdentityMap mementoesIdentityMap) {
      _versionIdentity = mementoesIdentityMap.GetMementoIdentity(typeof(VersionMemento));
      _scriptsProvider = scriptsProvider;
      _storageVersionProvider = storageVersionProvider;
      _mementoesIdentityMap = mementoesIdentityMap;
    }

    /// <summary>
    /// With no scripts this is 0.0.1, the smallest valid ScriptVersion. Scripts are fetched again
    /// on every read, and MigrateStorage may read this value up to three times.
    /// </summary>
    public ScriptVersion MaxScriptVersion {
      get {
        var scripts = _scriptsProvider.GetScripts();
        if (scripts.Count <= 0) {
          return ScriptVersion.BuildFrom(0, 0, 1);
        }

        return scripts.Keys.Max();
      }
    }

    public MigrationResult MigrateStorage(IStorageCollection storageCollection) {
      if (!storageCollection.Contains(_versionIdentity)) {
        FillScriptVersion(storageCollection, MaxScriptVersion);
        return MigrationResult.Actual;
      }

      var storageVersion = _storageVersionProvider.GetStorageScriptVersion(storageCollection);

      if (storageVersion == MaxScriptVersion) {
        return MigrationResult.Actual;
      }

      if (storageVersion > MaxScriptVersion) {
        return MigrationResult.FailedFromNewerVersion;
      }

      // Only scripts strictly newer than the stored version run. For example, stored 1.0.2 with
      // scripts 1.0.1, 1.0.3 and 1.1.1 runs 1.0.3 and then 1.1.1. The order comes from
      // ScriptVersion.CompareTo.
      GetNewScripts(storageVersion)
        .OrderBy(pair => pair.Key)
        .ToList()
        .ForEach(script => Upgrade(script, storageCollection));

      // Here at least one script has run and the newest key is the last one run, so this writes
      // the same version again.
      FillScriptVersion(storageCollection);

      return MigrationResult.ActualFromOlderVersion;
    }

    public void FillScriptVersion(IStorageCollection storageCollection) {
      FillScriptVersion(storageCollection, MaxScriptVersion);
    }

    IEnumerable<KeyValuePair<ScriptVersion, System.Action<IStorageCollection>>> GetNewScripts(ScriptVersion versionToUpgradeFrom) {
      return _scriptsProvider.GetScripts().Where(pair => pair.Key > versionToUpgradeFrom);
    }

    /// <summary>
    /// Recording the version after each script means that, if a later script throws, the collection
    /// shows the last script that finished. The exception is not caught here.
    /// </summary>
    void Upgrade(KeyValuePair<ScriptVersion, System.Action<IStorageCollection>> script, IStorageCollection storageCollection) {
      script.Value(storageCollection);
      FillScriptVersion(storageCollection, script.Key);
    }

    private void FillScriptVersion(IStorageCollection collectionToFillVersion, ScriptVersion scriptVersion) {
      var identity = _mementoesIdentityMap.GetMementoIdentity(typeof(VersionMemento));
      collectionToFillVersion[identity] = scriptVersion.ToDynamicVariantType();
    }
  }
}
