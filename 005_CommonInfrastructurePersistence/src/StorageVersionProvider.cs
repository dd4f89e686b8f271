/*
 * Reads the script version stored under the VersionMemento identity of a storage collection. The
 * split Major, Minor and ScriptNumber entries are used when all three are present. Otherwise the
 * combined Number is parsed.
 */
using System;
using Common.Domain.Persistence;
using Common.Infrastructure.Persistence.Mementoes;
using Core.Container.Attributes;
using Core.Mapper;

namespace Common.Infrastructure.Persistence {

  [Export(InstanceKind.Single, typeof(IStorageVersionProvider))]
  public class StorageVersionProvider : IStorageVersionProvider {
    private readonly string _versionIdentity;

    public StorageVersionProvider(IMementoesIdentityMap mementoesIdentityFactory) {
      _versionIdentity = mementoesIdentityFactory.GetMementoIdentity(typeof(VersionMemento));
    }

    public ScriptVersion GetStorageScriptVersion(IStorageCollection storageCollection) {
      var versionMemento = storageCollection[_versionIdentity];
      // A missing Number becomes 0 in the memento, but versionNumber itself stays null.
      var versionNumber = (int?)versionMemento["Number"];

      var versionMementoWithFullVersion = new VersionMemento {
        Number = versionNumber ?? 0,
        Major = (int?)versionMemento["Major"],
        Minor = (int?)versionMemento["Minor"],
        ScriptNumber = (int?)versionMemento["ScriptNumber"],
      };

      bool isFullVersionExistedAndCorrect = IsFullVersionExistedAndCorrect(versionMementoWithFullVersion);
      if (!isFullVersionExistedAndCorrect) {
        // Only a stored Number of exactly 0 throws here. A missing Number compares unequal to 0,
        // reaches the parser as 0, and ScriptVersion throws there instead.
        if (versionNumber == 0) {
          throw new InvalidOperationException("Version is not existed in storage");
        }
      }

      // The full parts win even if Number disagrees. Otherwise Number is split by the parser, so
      // 10203 gives 1.2.3.
      return isFullVersionExistedAndCorrect ?
             ScriptVersion.BuildFrom(
               versionMementoWithFullVersion.Major.Value,
               versionMementoWithFullVersion.Minor.Value,
               versionMementoWithFullVersion.ScriptNumber.Value)
             : NumberScriptVersionParser.BuildFromCombinedNumber(versionMementoWithFullVersion.Number);
    }

    /// <summary>
    /// Checks only that all three parts are present. Range rules are left to ScriptVersion.
    /// </summary>
    static bool IsFullVersionExistedAndCorrect(VersionMemento versionMemento) {
      var isFullVersionExisted = versionMemento.Major != null && versionMemento.Minor != null && versionMemento.ScriptNumber != null;
      return isFullVersionExisted;
    }
  }
}
